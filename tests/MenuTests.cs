using UnityEngine;
using Xunit;

// The scripts keep static Instance fields: tests run one at a time, each on a newly loaded scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	NiceSelect menu;

	public MenuTests ()
	{
		Scene.Load ();
		Engine.RunFrame (0.1f);
		menu = NiceSelect.Instance;
	}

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
