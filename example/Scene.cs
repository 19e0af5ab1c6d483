using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The game's one scene, built as Unity loads it: every object inactive first, its fields set, then the
// objects that start shown are activated.
public static class Scene
{
	static List<GameObject> shown;

	static GameObject Make (string name, bool active = false)
	{
		GameObject o = new GameObject (name);
		o.SetActive (false);
		if (active) {
			shown.Add (o);
		}
		return o;
	}

	static GameObject[] MakeMany (string name, int count)
	{
		return Enumerable.Range (0, count).Select (i => Make (name + i)).ToArray ();
	}

	static LevelItem Tab (string name, int products, bool open)
	{
		return new LevelItem { parentContainer = Make (name, open), childrenItems = MakeMany (name + "Product", products) };
	}

	// Replaces the loaded scene with a new one.
	public static void Load ()
	{
		Engine.Clear ();
		shown = new List<GameObject> ();
		Texture2D drawTexture = new Texture2D (Screen.width, Screen.height);

		NiceGame game = Make ("Game", true).AddComponent<NiceGame> ();
		game.gameItems = MakeMany ("GameItem", 2);
		game.gameSubItems = MakeMany ("GameSubItem", 3);
		game.colorCircleContainer = Make ("ColorCircle");
		game.widthSliderContainer = Make ("WidthSlider");
		game.widthSlider = game.widthSliderContainer.AddComponent<UISlider> ();
		// An asset, not a scene object.
		game.toastPrefab = new GameObject ("Toast");
		Engine.scene.Remove (game.toastPrefab);
		game.toastPrefab.AddComponent<Toast> ();
		game.toastPrefab.AddComponent<UILabel> ();
		game.toastContainer = Make ("Toasts", true);
		game.switchoffObjects = new[] { Make ("DrawButtons", true), Make ("CaptureButton", true) };
		GameObject cam = Make ("Cam", true);
		cam.AddComponent<UITexture> ();
		game.cam = cam.AddComponent<WebCamHandler> ();
		game.stopCamButton = Make ("StopCamButton", true);
		game.productName = "Program";
		game.drawTexture = drawTexture;
		game.gameObject.AddComponent<FingerDraw> ().drawTexture = drawTexture;

		NiceSelect menu = Make ("Menu", true).AddComponent<NiceSelect> ();
		menu.isHelp = menu.isSelect = true;
		menu.gameContainer = Make ("GameContainer");
		menu.helpContainer = Make ("HelpContainer");
		menu.selectItemContainer = Make ("SelectContainer");
		// LoadGame reads the item from the first tab and the sub item from the second.
		menu.menuItems = new[] { Tab ("ItemTab", 2, true), Tab ("SubItemTab", 3, false) };

		PictureManager pictures = Make ("Pictures", true).AddComponent<PictureManager> ();
		pictures.drawTexture = drawTexture;
		pictures.gamePicture = MakeMany ("GamePicture", 6);
		foreach (GameObject picture in pictures.gamePicture) {
			picture.AddComponent<UITexture> ();
		}
		pictures.saveButton = Make ("SaveButton");
		pictures.prevButton = Make ("PrevButton");
		pictures.nextButton = Make ("NextButton");
		for (int set = 1; set <= 6; set++) {
			Texture2D[] slides = Enumerable.Range (1, 3).Select (i => new Texture2D (4, 4) { name = "Slide" + set + "." + i }).ToArray ();
			typeof (PictureManager).GetField ("pictureSet" + set).SetValue (pictures, slides);
		}

		GameObject audio = Make ("Audio", true);
		NiceAudioPlayer player = audio.AddComponent<NiceAudioPlayer> ();
		player.oneShotSoundsSource = audio.AddComponent<AudioSource> ();
		player.loopSoundSource = audio.AddComponent<AudioSource> ();
		player.sources = audio.GetComponents<AudioSource> ();

		Make ("Ads", true).AddComponent<AdMob> ();
		prefixGame prefix = Make ("PrefixGame", true).AddComponent<prefixGame> ();
		prefix.gameItems = MakeMany ("PrefixItem", 2);
		prefix.gameSubItems = MakeMany ("PrefixSubItem", 3);

		foreach (GameObject o in shown) {
			o.SetActive (true);
		}
	}

	// Runs frames of 0.1 s for that long.
	public static void Wait (float seconds)
	{
		for (; seconds > 0.05f; seconds -= 0.1f) {
			Engine.RunFrame (0.1f);
		}
	}

	// Pixels of the draw canvas that are not transparent.
	public static int Painted ()
	{
		return NiceGame.Instance.drawTexture.GetPixels ().Count (c => c.a > 0);
	}

	// The active objects in scene order (a label's text or a texture's name in brackets), the sounds
	// playing and the painted pixels.
	public static string Describe ()
	{
		List<string> objects = new List<string> ();
		List<string> sounds = new List<string> ();
		foreach (GameObject o in Engine.scene.FindAll (o => o.activeInHierarchy)) {
			UILabel label = o.GetComponent<UILabel> ();
			UITexture texture = o.GetComponent<UITexture> ();
			string shownText = label ? label.text : texture && texture.mainTexture ? texture.mainTexture.name ?? texture.mainTexture.GetType ().Name : null;
			objects.Add (shownText == null ? o.name : o.name + "[" + shownText + "]");
			sounds.AddRange (o.GetComponents<AudioSource> ().Where (s => s.isPlaying).Select (s => s.playingClip.name));
		}
		return string.Join (" ", objects) + " | sounds: " + string.Join (" ", sounds) + " | painted: " + Painted ();
	}
}
