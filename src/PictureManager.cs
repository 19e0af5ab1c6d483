/*
 * Shows a slideshow of textures from one of six picture sets and clears the drawing canvas. Start
 * maps indexes 0 to 5 to the six inspector arrays. SetCurrentPictures picks a set and shows its
 * first picture. PrevSlide and NextSlide step through the set, toggle the buttons and call
 * NiceGame's ad methods.
 */
using UnityEngine;
using System.Collections.Generic;

public class PictureManager : MonoBehaviour
{
	public static PictureManager Instance;
	public Texture2D drawTexture;
	
	/// <summary>
	/// Holds keys 0 to 5 only; SetCurrentPictures with any other index throws KeyNotFoundException.
	/// </summary>
	public Dictionary<int,Texture2D[]> results = new Dictionary<int, Texture2D[]>();
	public GameObject[] gamePicture;
	
	public GameObject saveButton;
	public Texture2D[] pictureSet1;
	public Texture2D[] pictureSet2;
	public Texture2D[] pictureSet3;
	public Texture2D[] pictureSet4;
	public Texture2D[] pictureSet5;
	public Texture2D[] pictureSet6;
	public int currentPicture;
	public Texture2D[] currentPictureSet;
	UITexture currentTexture;
	
	public GameObject prevButton;
	public GameObject nextButton;
	//чистка текстуры
	Color[] eraseColors;
	Rect screenRect;

	void Awake ()
	{
		Instance = this;
		// Builds a fully transparent buffer the size of the screen at Awake, reused to wipe the
		// canvas.
		Color col = new Color ();
		col.a = 0;
		eraseColors = new Color[Screen.width * Screen.height];		
		for (int i=0; i<eraseColors.Length; i++) {
			eraseColors [i] = col;
		}
		screenRect = new Rect (0, 0, Screen.width, Screen.height);
	}

	// Use this for initialization
	void Start ()
	{
		// Runs once; a second FillResults call would throw on the duplicate keys.
		FillResults();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void PrevSlide ()
	{
		// Nothing clamps here: the index stays in range only because the prev button is hidden at
		// 0.
		currentPicture -= 1;
		if (currentPicture == 0) {
			currentPicture = 0;
			prevButton.SetActive (false);			
		}
		if (!nextButton.activeSelf) {
			nextButton.SetActive (true);
		}
		currentTexture.mainTexture = currentPictureSet [currentPicture];
		//перезагружаем обычный баннер
		NiceGame.Instance.ReloadNormalBanner ();
	}

	public void NextSlide ()
	{
		currentPicture += 1;
		// Example: with four pictures, stepping from index 2 reaches 3, the last, so save shows,
		// next hides and the interstitial is requested.
		if (currentPicture == currentPictureSet.Length - 1) {			
			currentPicture = currentPictureSet.Length - 1;
			// Nothing in this file hides the save button again.
			saveButton.SetActive (true);
			nextButton.SetActive (false);
			//показываем интестишл
				NiceGame.Instance.ShowInterstitialBanner ();
		}		
		if (!prevButton.activeSelf) {
			prevButton.SetActive (true);
		}
		currentTexture.mainTexture = currentPictureSet [currentPicture];
		//перезагружаем обычный баннер
		NiceGame.Instance.ReloadNormalBanner ();
	}
	
	public void SetCurrentPictures (int index)
	{
		ClearMainTexture ();//чистим текстуру
		currentPicture = 0;
		currentPictureSet = results [index];		
		gamePicture [index].SetActive (true);
		currentTexture = gamePicture [index].GetComponent<UITexture> ();
		currentTexture.mainTexture = currentPictureSet [currentPicture];
		nextButton.SetActive (true);
		prevButton.SetActive (false);
	}
	
	void FillResults ()
	{
		results.Add (0, pictureSet1);
		results.Add (1, pictureSet2);
		results.Add (2, pictureSet3);
		results.Add (3, pictureSet4);
		results.Add (4, pictureSet5);
		results.Add (5, pictureSet6);
	}

	//чистка холста рисования
	public void ClearMainTexture ()
	{
		// Needs drawTexture to be at least screen size and the screen size unchanged since Awake,
		// when eraseColors was sized.
		drawTexture.SetPixels(0,0,Screen.width, Screen.height, eraseColors);		
		drawTexture.Apply();
		// Sends SetCanDraw with 2 to NiceGame's object, the same value NiceGame sends when a panel
		// closes.
		NiceGame.Instance.SendMessage ("SetCanDraw", 2);
	}
}
