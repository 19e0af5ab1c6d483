using UnityEngine;

// Paints with a finger on the draw canvas; NiceGame and PictureManager allow it with SetCanDraw.
public class FingerDraw : MonoBehaviour
{
	public Texture2D drawTexture;
	public Color brushColor = Color.black;
	// 2 allows drawing, 1 blocks it while a draw setting is open, 0 until a frame is frozen or a game loaded.
	int canDraw;
	int brushSize = 2;

	public void SetCanDraw (int state)
	{
		canDraw = state;
	}

	public void SetBrushSize (int size)
	{
		brushSize = size;
	}

	void Update ()
	{
		if (canDraw == 2 && Input.GetMouseButton (0)) {
			int radius = brushSize / 2;
			int cx = (int)Input.mousePosition.x;
			int cy = (int)Input.mousePosition.y;
			for (int x = cx - radius; x <= cx + radius; x++) {
				for (int y = cy - radius; y <= cy + radius; y++) {
					bool inDisc = (x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius;
					if (inDisc && x >= 0 && y >= 0 && x < drawTexture.width && y < drawTexture.height) {
						drawTexture.SetPixel (x, y, brushColor);
					}
				}
			}
			drawTexture.Apply ();
		}
	}
}
