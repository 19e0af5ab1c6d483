using UnityEngine;

// Shows the device camera on the UITexture of its object.
public class WebCamHandler : MonoBehaviour
{
	WebCamTexture webCamTexture;

	void Start ()
	{
		webCamTexture = new WebCamTexture ();
		GetComponent<UITexture> ().mainTexture = webCamTexture;
		webCamTexture.Play ();
	}

	// The last frame stays to be drawn on.
	public void StopWebCam ()
	{
		webCamTexture.Stop ();
	}
}
