using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static Instance fields: tests run one at a time, each on a newly loaded scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	// What the scripts log.
	protected StringWriter log = new StringWriter ();

	protected SceneTest ()
	{
		Console.SetOut (log);
		Scene.Load ();
		Engine.RunFrame (0.1f);
	}

	protected static void Touch (int x, int y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.mouseHeld = true;
		Engine.RunFrame (0.1f);
		Input.mouseHeld = false;
	}
}
