/*
 * Drives NiceGame on a freshly loaded 320 by 240 scene. It covers finger painting gated by
 * FreezeCam and the draw settings, canvas clearing, freezing the camera, writing captures to disk
 * with a toast, and banner calls that stop once AdMob is destroyed. Touch holds the pointer for
 * one frame, and Scene.Painted counts the canvas pixels that are not transparent.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	NiceGame game { get { return NiceGame.Instance; } }

	[Fact]
	public void FingerPaintsADiscOfTheSliderSizeOnlyWhileDrawingIsAllowed ()
	{
		Touch (50, 50);
		// Drawing is still off before FreezeCam, so nothing is painted.
		Assert.Equal (0, Scene.Painted ());

		game.widthSlider.value = 0.5f;
		game.SliderChange ();
		game.FreezeCam ();
		Touch (50, 50);
		// Pixels are indexed row by bottom row, y times width plus x. Column 76 is painted and
		// column 77 is not, so slider value 0.5 gives a brush radius of 26 around x 50.
		Color[] pixels = game.drawTexture.GetPixels ();
		Assert.True (pixels [50 * Screen.width + 76].a > 0);
		Assert.Equal (0, pixels [50 * Screen.width + 77].a);
		int painted = Scene.Painted ();

		// While the width slider is open, drawing is blocked and the count stays the same.
		game.ShowWidthSlider ();
		Touch (150, 150);
		Assert.Equal (painted, Scene.Painted ());
	}

	[Fact]
	public void OpenClearsTheCanvas ()
	{
		game.drawTexture.SetPixel (1, 1, Color.black);
		game.Open (0);
		Assert.Equal (0, Scene.Painted ());
	}

	[Fact]
	public void FreezeCamStopsTheCameraWithAClickAndAllowsDrawing ()
	{
		// The cam's Start, run in the constructor's first frame, put the WebCamTexture on its
		// UITexture.
		WebCamTexture camera = (WebCamTexture)game.cam.GetComponent<UITexture> ().mainTexture;
		Assert.True (camera.isPlaying);
		game.FreezeCam ();
		Assert.False (camera.isPlaying);
		Assert.False (game.stopCamButton.activeSelf);
		Assert.Equal ("capture", NiceAudioPlayer.Instance.oneShotSoundsSource.playingClip.name);
		Touch (10, 10);
		Assert.NotEqual (0, Scene.Painted ());
	}

	[Fact]
	public void CaptureWritesOnePngAndToastsItsPathForItsLifeTime ()
	{
		// Earlier runs leave files in this folder, so only the growth of the count is checked.
		string folder = "/mnt/sdcard/Pictures/Program";
		int before = Directory.Exists (folder) ? Directory.GetFiles (folder).Length : 0;
		// The second call, made before a frame ends, adds nothing. The buttons stay hidden until
		// the frame's end, when exactly one file is written.
		game.CapturePicture ();
		game.CapturePicture ();
		Assert.False (game.switchoffObjects [0].activeSelf);
		Engine.RunFrame (0.1f);
		Assert.Equal (before + 1, Directory.GetFiles (folder).Length);
		Assert.True (game.switchoffObjects [0].activeSelf);
		GameObject toast = Engine.scene.Find (o => o.GetComponent<Toast> () != null);
		string path = toast.GetComponent<UILabel> ().text.Replace ("Capture image at ", "");
		// A PNG file starts with the bytes 137, 'P', 'N', 'G'.
		Assert.Equal (new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes (path).Take (4));
		// A second capture in the same second is kept beside the first.
		game.CapturePicture ();
		Engine.RunFrame (0.1f);
		Assert.Equal (before + 2, Directory.GetFiles (folder).Length);
		Assert.True (game.switchoffObjects [0].activeSelf);
		// The toast's destroy falls due 2 s after the first capture at 0.2 s, and the 20 frames of
		// Wait (2) bring Time.time to about 2.3 s.
		Scene.Wait (2);
		Assert.False (toast);
	}

	[Fact]
	public void ColourCircleBlocksDrawingUntilClosed ()
	{
		game.FreezeCam ();
		game.ShowColorCircle ();
		Assert.True (game.colorCircleContainer.activeSelf);
		Touch (10, 10);
		// The open colour circle keeps the touch from painting.
		Assert.Equal (0, Scene.Painted ());
		game.CloseColorCircle ();
		Assert.False (game.colorCircleContainer.activeSelf);
		Touch (10, 10);
		Assert.NotEqual (0, Scene.Painted ());
		game.ShowWidthSlider ();
		game.CloseWidthSlider ();
		Assert.False (game.widthSliderContainer.activeSelf);
	}

	[Fact]
	public void BannersReachAdMobOnlyWhileItIsThere ()
	{
		game.ReloadNormalBanner ();
		game.ShowInterstitialBanner ();
		Assert.Contains ("reload normal banner", log.ToString ());
		Assert.Contains ("show interstitial banner", log.ToString ());
		// After the frame, AdMob.Instance still points at a component marked destroyed, so it
		// reads false as a bool.
		Object.Destroy (AdMob.Instance.gameObject);
		Engine.RunFrame (0.1f);
		// The log is cleared so that only the last call is checked.
		log.GetStringBuilder ().Clear ();
		game.ReloadNormalBanner ();
		Assert.Equal ("", log.ToString ());
	}
}
