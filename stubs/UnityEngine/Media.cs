// Stand-in of the Unity engine (not rebuilt): textures, colours, sounds and resources. No renderer and no
// device: the screen reads blank, the camera delivers no frames and sounds only keep time.
using System.Collections.Generic;
using System.IO;
using NAudio.Wave;
using StbImageWriteSharp;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black { get { return new Color (0, 0, 0); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TextureFormat { RGB24, RGBA32 }

	public class Texture : Object
	{
		public int width, height;
	}

	// Pixels are kept bottom row first, as Unity keeps them.
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D (int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels ()
		{
			return (Color[])pixels.Clone ();
		}

		public void SetPixel (int x, int y, Color color)
		{
			pixels [y * width + x] = color;
		}

		public void SetPixels (int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++) {
				for (int i = 0; i < blockWidth; i++) {
					SetPixel (x + i, y + j, colors [j * blockWidth + i]);
				}
			}
		}

		// The screen is blank: the region reads as black.
		public void ReadPixels (Rect source, int destX, int destY)
		{
			Color[] blank = new Color[(int)source.width * (int)source.height];
			System.Array.Fill (blank, Color.black);
			SetPixels (destX, destY, (int)source.width, (int)source.height, blank);
		}

		public void Apply ()
		{
		}

		public byte[] EncodeToPNG ()
		{
			byte[] data = new byte[pixels.Length * 4];
			for (int i = 0; i < pixels.Length; i++) {
				Color c = pixels [(height - 1 - i / width) * width + i % width];
				float[] channels = { c.r, c.g, c.b, c.a };
				for (int k = 0; k < 4; k++) {
					data [i * 4 + k] = (byte)(System.Math.Clamp (channels [k], 0, 1) * 255);
				}
			}
			MemoryStream png = new MemoryStream ();
			new ImageWriter ().WritePng (data, width, height, ColorComponents.RedGreenBlueAlpha, png);
			return png.ToArray ();
		}
	}

	// The device camera: plays and stops, but delivers no frames.
	public class WebCamTexture : Texture
	{
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Nothing is heard: a source only keeps time, playing until Stop or, unless it loops, the clip's end.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1, volume = 1;
		float end;

		public AudioClip playingClip { get; private set; }
		public bool isPlaying { get { return playingClip != null && ((loop && playingClip == clip) || Time.time < end); } }

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip sound)
		{
			playingClip = sound;
			end = Time.time + sound.length;
		}

		public void Stop ()
		{
			playingClip = null;
		}
	}

	public static class Resources
	{
		// An AudioClip of each .wav file under Resources/<path> beside the program.
		public static Object[] LoadAll (string path)
		{
			List<Object> assets = new List<Object> ();
			string folder = Path.Combine (System.AppContext.BaseDirectory, "Resources", path);
			if (Directory.Exists (folder)) {
				foreach (string file in Directory.GetFiles (folder, "*.wav")) {
					using (WaveFileReader reader = new WaveFileReader (file)) {
						assets.Add (new AudioClip { name = Path.GetFileNameWithoutExtension (file), length = (float)reader.TotalTime.TotalSeconds });
					}
				}
			}
			return assets.ToArray ();
		}
	}
}
