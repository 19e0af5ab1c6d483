/*
 * Activates the game item, and optionally the sub-item, chosen by menu indexes, like
 * NiceGame.LoadGame but without clearing the canvas or enabling drawing.
 */
using UnityEngine;

//логика всех игр
public class prefixGame : MonoBehaviour
{
	public static prefixGame Instance;
	public GameObject[] gameItems;
	public GameObject[] gameSubItems;
	public int gameItemIndex;
	public int gameSubItemIndex;
	
	public GameObject activeItem;
	public GameObject activeSubItem;

	void Awake ()
	{
		Instance = this;
	}
	
	//загрузка игры из меню
	public void LoadGame (int[] menuArgs)
	{
		if (menuArgs.Length > 0) {
			gameItemIndex = menuArgs [0];
			activeItem = gameItems [gameItemIndex];
			activeItem.SetActive (true);
			if (menuArgs.Length > 1) {
				gameSubItemIndex = menuArgs [1];
				activeSubItem = gameSubItems [gameSubItemIndex];
				activeSubItem.SetActive (true);
			}

		} else {
			
		}
		// Runs even for an empty array, so time always returns to normal speed after loading.
		Time.timeScale = 1;
	}
}
