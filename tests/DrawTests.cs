using UnityEngine;
using Xunit;

public class DrawTests : SceneTest
{
	NiceGame game { get { return NiceGame.Instance; } }

	[Fact]
	public void FingerPaintsADiscOfTheSliderSizeOnlyWhileDrawingIsAllowed ()
	{
		Touch (50, 50);
		Assert.Equal (0, Scene.Painted ());

		game.widthSlider.value = 0.5f;
		game.SliderChange ();
		game.FreezeCam ();
		Touch (50, 50);
		Color[] pixels = game.drawTexture.GetPixels ();
		Assert.True (pixels [50 * Screen.width + 76].a > 0);
		Assert.Equal (0, pixels [50 * Screen.width + 77].a);
		int painted = Scene.Painted ();

		game.ShowWidthSlider ();
		Touch (150, 150);
		Assert.Equal (painted, Scene.Painted ());
	}
}
