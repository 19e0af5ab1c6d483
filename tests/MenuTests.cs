/*
 * Checks NiceSelect on a freshly loaded scene with two tabs, the first with two products and the
 * second with three. It covers wrap-around switching of tabs and products, the three screen
 * containers shown one at a time, and Load opening the chosen game. It also checks which item and
 * sub item prefixGame.LoadGame shows for one or two indexes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	NiceSelect menu { get { return NiceSelect.Instance; } }

	[Fact]
	public void TabsWrapAroundBothWays ()
	{
		GameObject[] tabs = { menu.menuItems [0].parentContainer, menu.menuItems [1].parentContainer };
		// With two tabs, left from tab 0 wraps to tab 1, and right from tab 1 wraps back to tab 0.
		menu.SwitchLeftParent ();
		Assert.True (tabs [1].activeSelf);
		Assert.False (tabs [0].activeSelf);
		menu.SwitchRightParent ();
		Assert.True (tabs [0].activeSelf);
		Assert.False (tabs [1].activeSelf);
	}

	[Fact]
	public void ProductsOfATabWrapAroundBothWays ()
	{
		GameObject[] products = menu.menuItems [0].childrenItems;
		// The first tab has two products, so left from 0 wraps to 1 and right from 1 wraps to 0.
		menu.SwitchLeftChild ();
		Assert.True (products [1].activeSelf);
		Assert.False (products [0].activeSelf);
		menu.SwitchRightchild ();
		Assert.True (products [0].activeSelf);
		Assert.False (products [1].activeSelf);
	}

	bool[] Screens ()
	{
		// The order is game, help, select.
		return new[] { menu.gameContainer.activeSelf, menu.helpContainer.activeSelf, menu.selectItemContainer.activeSelf };
	}

	[Fact]
	public void ScreensShowOneContainerAtATime ()
	{
		menu.ShowHelpContainer ();
		Assert.Equal (new[] { false, true, false }, Screens ());
		menu.ShowGameContainer ();
		Assert.Equal (new[] { true, false, false }, Screens ());
		menu.ShowSelectContainer ();
		Assert.Equal (new[] { false, false, true }, Screens ());
	}

	[Fact]
	public void LoadShowsTheChosenItemAndSubItemOnAClearedCanvasReadyToDraw ()
	{
		NiceGame game = NiceGame.Instance;
		// SwitchRightParent moves to the second tab, so SwitchRightchild steps its product from 0
		// to 1 while the first tab keeps 0. Load then shows game item 0 and sub item 1.
		menu.SwitchRightParent ();
		menu.SwitchRightchild ();
		game.drawTexture.SetPixel (1, 1, Color.black);
		menu.Load ();
		Assert.True (game.gameItems [0].activeSelf);
		Assert.True (game.gameSubItems [1].activeSelf);
		Assert.Equal (new[] { true, false, false }, Screens ());
		Assert.Equal (0, Scene.Painted ());
		Touch (10, 10);
		Assert.NotEqual (0, Scene.Painted ());
	}

	[Fact]
	public void TemplateLoadGameShowsASubItemOnlyForASecondIndex ()
	{
		prefixGame prefix = prefixGame.Instance;
		// A single index shows only the item, and a second index picks the sub item.
		prefix.LoadGame (new[] { 1 });
		Assert.True (prefix.gameItems [1].activeSelf);
		Assert.DoesNotContain (prefix.gameSubItems, o => o.activeSelf);
		prefix.LoadGame (new[] { 0, 2 });
		Assert.True (prefix.gameSubItems [2].activeSelf);
	}
}
