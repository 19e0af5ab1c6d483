/*
 * Checks PictureManager on a freshly loaded scene with six sets of three slides. It steps through
 * set 3 and back, checking that the save, previous and next buttons follow the position, and it
 * checks that clearing the canvas makes drawing possible.
 */
using UnityEngine;
using Xunit;

public class PictureTests : SceneTest
{
	PictureManager pictures { get { return PictureManager.Instance; } }

	[Fact]
	public void SlidesStepToTheLastAndBackShowingEach ()
	{
		// Index 2 picks pictureSet3 and shows it on gamePicture 2.
		pictures.SetCurrentPictures (2);
		UITexture shown = pictures.gamePicture [2].GetComponent<UITexture> ();
		Assert.Equal (pictures.pictureSet3 [0], shown.mainTexture);
		pictures.NextSlide ();
		pictures.NextSlide ();
		Assert.Equal (pictures.pictureSet3 [2], shown.mainTexture);
		Assert.True (pictures.saveButton.activeSelf);
		Assert.False (pictures.nextButton.activeSelf);
		// Reaching the last slide also requests an interstitial, which shows up in the log.
		Assert.Contains ("interstitial", log.ToString ());

		pictures.PrevSlide ();
		pictures.PrevSlide ();
		Assert.Equal (pictures.pictureSet3 [0], shown.mainTexture);
		Assert.False (pictures.prevButton.activeSelf);
		Assert.True (pictures.nextButton.activeSelf);
	}

	[Fact]
	public void ClearMainTextureClearsTheCanvasAndAllowsDrawing ()
	{
		pictures.drawTexture.SetPixel (1, 1, Color.black);
		pictures.ClearMainTexture ();
		Assert.Equal (0, Scene.Painted ());
		Touch (10, 10);
		Assert.NotEqual (0, Scene.Painted ());
	}
}
