using UnityEngine;

// A short message on the screen that goes away by itself.
public class Toast : MonoBehaviour
{
	public float lifeTime = 2;

	public void SetText (string message)
	{
		GetComponent<UILabel> ().text = message;
		Destroy (gameObject, lifeTime);
	}
}
