using UnityEngine;
using Xunit;

// The scripts keep static Instance fields: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	static GameObject Inactive (string name)
	{
		GameObject o = new GameObject (name);
		o.SetActive (false);
		return o;
	}

	[Fact]
	public void TabsWrapAroundBothWays ()
	{
		Engine.Clear ();
		GameObject menu = Inactive ("Menu");
		NiceSelect select = menu.AddComponent<NiceSelect> ();
		GameObject[] tabs = { Inactive ("Tab0"), Inactive ("Tab1") };
		select.menuItems = new[] {
			new LevelItem { parentContainer = tabs [0], childrenItems = new[] { Inactive ("Product0") } },
			new LevelItem { parentContainer = tabs [1], childrenItems = new[] { Inactive ("Product1") } }
		};
		tabs [0].SetActive (true);
		menu.SetActive (true);

		select.SwitchLeftParent ();
		Assert.True (tabs [1].activeSelf);
		Assert.False (tabs [0].activeSelf);
		select.SwitchRightParent ();
		Assert.True (tabs [0].activeSelf);
		Assert.False (tabs [1].activeSelf);
	}
}
