using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	NiceSelect menu { get { return NiceSelect.Instance; } }

	[Fact]
	public void TabsWrapAroundBothWays ()
	{
		GameObject[] tabs = { menu.menuItems [0].parentContainer, menu.menuItems [1].parentContainer };
		menu.SwitchLeftParent ();
		Assert.True (tabs [1].activeSelf);
		Assert.False (tabs [0].activeSelf);
		menu.SwitchRightParent ();
		Assert.True (tabs [0].activeSelf);
		Assert.False (tabs [1].activeSelf);
	}
}
