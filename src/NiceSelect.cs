/*
 * Drives a menu of LevelItem entries. The visible entry rotates with wraparound, and each entry
 * picks one of its children. Load passes the chosen child indexes to NiceGame and shows the game
 * panel. The help and select panels are optional, guarded by isHelp and isSelect.
 */
using UnityEngine;
using System.Collections.Generic;

public class NiceSelect : MonoBehaviour
{
	public static NiceSelect Instance;
	
	public bool isHelp;
	public bool isSelect;
	
	public GameObject gameContainer;
	public GameObject helpContainer;
	public GameObject selectItemContainer;
	
	public LevelItem[] menuItems;
	public int menuIndex;
	public int maxMenuIndex;
	
	public int prevMenuIndex;


	void Awake ()
	{
		Instance = this;
		InitLevelItems ();
		//открываем дочернюю вкладку
		foreach (LevelItem item in menuItems) {
			// Expects each item to have at least one child; the first child is shown at start.
			item.childrenItems[0].SetActive(true);
		}
		if(isSelect){
			ShowSelectContainer();
		}
	}

	// Use this for initialization
	void Start ()
	{
	
	}

	public void InitLevelItems ()
	{
		if (menuItems.Length > 0) {
			// Keeps its inspector value if menuItems is empty.
			maxMenuIndex = menuItems.Length - 1;
			//инициализируем коллекции название нескольких продутов в каждом пункте
			foreach (LevelItem item in menuItems) {
				item.Init ();
			}
		}
	}

	//свайп из большой вкладки влево
	public void SwitchLeftParent ()
	{
		prevMenuIndex = menuIndex;
		// Wraps around: with three items, left from 0 goes to 2 and right from 2 goes to 0.
		if (menuIndex == 0) {
			menuIndex = maxMenuIndex;
		} else {
			menuIndex -= 1;
		}
		// Shows the new parent and hides the one saved in prevMenuIndex above.
		menuItems[menuIndex].parentContainer.SetActive(true);
		menuItems[prevMenuIndex].parentContainer.SetActive(false);
	}
	//свайп из большой вкладки вправо
	public void SwitchRightParent ()
	{
		prevMenuIndex = menuIndex;
		if (menuIndex == maxMenuIndex) {
			menuIndex = 0;
		} else {
			menuIndex += 1;
		}
		menuItems[menuIndex].parentContainer.SetActive(true);
		menuItems[prevMenuIndex].parentContainer.SetActive(false);
	}

	//смена продукта
	public void SwitchLeftChild ()
	{
		// Only the menu item currently shown changes its product.
		menuItems[menuIndex].SwitchLeft();
	}

	//смена продукта
	public void SwitchRightchild ()
	{
		menuItems[menuIndex].SwitchRight();
	}

	//открываем описание игры
	public void ShowHelpContainer ()
	{
		gameContainer.SetActive (false);
		helpContainer.SetActive (true);
		if (isSelect) {
			selectItemContainer.SetActive (false);
		}
	}

	//открываем выбор элемента
	public void ShowSelectContainer ()
	{
		gameContainer.SetActive (false);
		selectItemContainer.SetActive (true);
		if (isHelp) {
			helpContainer.SetActive (false);
		}
	}

	//открываем саму игру
	public void ShowGameContainer ()
	{
		gameContainer.SetActive (true);
		if (isHelp) {
			helpContainer.SetActive (false);
		}
		if(isSelect){
			selectItemContainer.SetActive (false);
		}
	}
	
	//загрузка выбранной из меню игры
	public void Load ()
	{
		// NiceGame.LoadGame reads index 0 as the gameItems slot and index 1 as the gameSubItems
		// slot, and ignores any further indexes.
		NiceGame.Instance.LoadGame (GatherIndexes ());
		ShowGameContainer ();
	}
	
	//собираем индексые выбранных элементов
	int[] GatherIndexes ()
	{
		List<int> indexes = new List<int> ();
		foreach (LevelItem item in menuItems) {
			// One index per menu item, in menuItems order.
			indexes.Add (item.childrenIndex);		
		}
		return indexes.ToArray ();
	}
	
}
