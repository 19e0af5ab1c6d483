using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.IO;

//логика всех игр
public class NiceGame : MonoBehaviour
{
	public static NiceGame Instance;
	public GameObject[] gameItems;
	public GameObject[] gameSubItems;
	public int gameItemIndex;
	public int gameSubItemIndex;
	
	public GameObject activeItem;
	public GameObject activeSubItem;

	public GameObject colorCircleContainer;
	public GameObject widthSliderContainer;
	public UISlider widthSlider;
	
	public GameObject toastPrefab;
	public GameObject toastContainer;
	
	public GameObject[] switchoffObjects;

	public WebCamHandler cam;
	public GameObject stopCamButton;
	bool isProcessing;
	public string productName = string.Empty;

	public Texture2D drawTexture;

	void Awake ()
	{
		Instance = this;		
		
		//не выключать экран
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//делаем папку для картинок
		pathStart = "/mnt/sdcard/Pictures";		
		if (!System.IO.Directory.Exists (pathStart)) {
			System.IO.Directory.CreateDirectory (pathStart);
		}
		Color col = new Color ();
		col.a = 0;
		// One transparent colour per screen pixel, e.g. 1920x1080 gives 2,073,600 entries, sized
		// at Awake and reused by ClearMainTexture.
		eraseColors = new Color[Screen.width * Screen.height];		
		for (int i=0; i<eraseColors.Length; i++) {
			eraseColors [i] = col;
		}

		screenRect = new Rect (0, 0, Screen.width, Screen.height);
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	//открытие игры из меню
	public void Open (int levelIndex)
	{
		ClearMainTexture ();
	}
	
	//загрузка игры из меню
	public void LoadGame (int[] menuArgs)
	{
		// The first index picks the item and an optional second picks the sub item; other entries
		// are ignored.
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
		ClearMainTexture ();
		// Value 2 is what FreezeCam sends to allow drawing; 1 is sent while the colour circle or
		// width slider is open.
		Instance.SendMessage ("SetCanDraw", 2);
		Time.timeScale = 1;
	}

	public void ReloadNormalBanner ()
	{
		if (AdMob.Instance) {
			AdMob.Instance.ReloadNormalBanner ();
		}
	}

	public void ShowInterstitialBanner ()
	{
		if (AdMob.Instance) {
			AdMob.Instance.ShowInterstitialBanner ();
		}
	}

	public void Close ()
	{
		
	}

	#region action buttons
	public void FreezeCam ()
	{
		cam.StopWebCam ();
		//звук щелчка фотоаппарата
		NiceAudioPlayer.Instance.PlaySound ("capture");
		//убираем кнопку-иконку "остановить камеру"
		stopCamButton.SetActive (false);
		//делаем текстуру кадра прозрачной
		ClearMainTexture ();
		//разрешаем рисовать пальцем
		Instance.SendMessage ("SetCanDraw", 2);

	}

	//захват картинки
	public void CapturePicture ()
	{
		if (!isProcessing) {			
			// The coroutine sets isProcessing before its first yield, so repeat calls are refused
			// until the file has been moved.
			StartCoroutine (TakeScreen ());
		}
	}

	string pathStart;
	
	//снятие скриншота
	public IEnumerator TakeScreen ()
	{
		//скрываем лишнее перед захватом картинки
		SwitchOffObjects (false);
		
		//звук фотоаппарата
		NiceAudioPlayer.Instance.PlaySound ("capture");
		
		//блокируем повторный захват
		isProcessing = true;
		//ждем конца кадра
		yield return new WaitForEndOfFrame ();
		//создаем Texture2D по размерам экрана
		Texture2D screenTexture = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, true);
		//читаем пиксели с экрана
		screenTexture.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		//"заливаем" в TExture2D
		screenTexture.Apply ();
		//кодируем в PNG
		byte[] dataToSave = screenTexture.EncodeToPNG ();
		Destroy (screenTexture);
		//имя производим от названия продукта и даты
		string fileName = productName + "_" + System.DateTime.Now.ToString ("yyyy-MM-dd-HHmmss-fff") + ".png";

		//сохраняем во внутреннее хранилище - универсальная функция
		string path = Application.persistentDataPath;
		// Written to persistentDataPath first, then moved to pathStart/productName. Names have
		// millisecond resolution, so captures in the same second do not collide.
		string writeDestination = System.IO.Path.Combine (path, fileName);
		System.IO.File.WriteAllBytes (writeDestination, dataToSave);

		//делаем папку продукта (если её нет) и переносим в неё файл с сохранением имени
		string moveDestination = pathStart + "/" + productName;
		if (!System.IO.Directory.Exists (moveDestination)) {
			System.IO.Directory.CreateDirectory (moveDestination);
		}
		System.IO.File.Move (writeDestination, moveDestination + "/" + fileName);

		MakeToast("Capture image at " + moveDestination + "/" + fileName);

		isProcessing = false;
		
		SwitchOffObjects (true);
	}

	void MakeToast(string message)
	{
		// Each message creates a new toast as a child of toastContainer.
		GameObject o = NGUITools.AddChild (toastContainer, toastPrefab);
		o.GetComponent<Toast>().SetText(message);			
	}

	void SwitchOffObjects (bool active)
	{
		foreach (GameObject o in switchoffObjects) {
			o.SetActive (active);
		}
	}

	//функция для сохранения картинки в галерею iOS
	[DllImport ("__Internal")]
	static extern void _captureToGallery (byte[] a_ImageBuffer, uint a_BufferLength);

	//функция сохранения в галерею - вызов AppController.mm
	void CaptureToGallery (byte[] a_ImageBuffer, uint a_BufferLength)
	{
		// The native gallery call is made only on iOS; on other platforms this does nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_captureToGallery (a_ImageBuffer, a_BufferLength);
		}
	}
	#endregion


	#region draw settings
	public void ShowColorCircle ()
	{
		colorCircleContainer.SetActive (true);
		Instance.SendMessage ("SetCanDraw", 1);
	}

	public void CloseColorCircle ()
	{
		colorCircleContainer.SetActive (false);
		Instance.SendMessage ("SetCanDraw", 2);
	}
	public void ShowWidthSlider ()
	{
		widthSliderContainer.SetActive (true);
		Instance.SendMessage ("SetCanDraw", 1);
	}
	
	public void CloseWidthSlider ()
	{
		widthSliderContainer.SetActive (false);
		Instance.SendMessage ("SetCanDraw", 2);
	}
	
	public void SliderChange ()
	{
		float perc = widthSlider.value;
		// Slider value 0..1 maps to brush size 2..102, e.g. 0.5 gives 52.
		int size = 2 + (int)(perc * 100);
		
		Instance.SendMessage ("SetBrushSize", size);
	}
	#endregion
	
	Color[] eraseColors;
	Rect screenRect;


	public void ClearMainTexture ()
	{
		// The pixel count of eraseColors must equal Screen.width * Screen.height as it was at
		// Awake.
		drawTexture.SetPixels(0,0,Screen.width, Screen.height, eraseColors);		
		drawTexture.Apply();
	}

	AndroidJavaClass androidClass;
}
