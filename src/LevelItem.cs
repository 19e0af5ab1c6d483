/*
 * Keeps one product of a tab shown. SwitchLeft and SwitchRight step childrenIndex with
 * wrap-around, then activate the new product before deactivating the previous one.
 * maxChildrenIndex stays 0 until Init sets it from the array length, so Init has to run before
 * switching.
 */
using UnityEngine;

// A menu tab with the several products that can be chosen in it.
[System.Serializable]
public class LevelItem
{
	public GameObject parentContainer;
	public GameObject[] childrenItems;
	public int childrenIndex;
	public int maxChildrenIndex;

	public void Init ()
	{
		childrenIndex = 0;
		maxChildrenIndex = childrenItems.Length - 1;
	}

	public void SwitchLeft ()
	{
		int prevChildrenIndex = childrenIndex;
		if (childrenIndex == 0) {
			// With three products, index 0 steps left to maxChildrenIndex 2.
			childrenIndex = maxChildrenIndex;
		} else {
			childrenIndex -= 1;
		}
		childrenItems[childrenIndex].SetActive(true);
		childrenItems[prevChildrenIndex].SetActive(false);
	}

	public void SwitchRight ()
	{
		int prevChildrenIndex = childrenIndex;
		if (childrenIndex == maxChildrenIndex) {
			childrenIndex = 0;
		} else {
			childrenIndex += 1;
		}
		childrenItems[childrenIndex].SetActive(true);
		childrenItems[prevChildrenIndex].SetActive(false);
	}
}
