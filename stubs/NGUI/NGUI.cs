// Small replacement of the NGUI asset package (no registry serves it): the widgets' values and AddChild.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public static class NGUITools
{
	// A copy of the prefab as a child of parent.
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject child = Object.Instantiate (prefab);
		child.transform.parent = parent.transform;
		return child;
	}
}
