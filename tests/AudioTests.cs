/*
 * Checks NiceAudioPlayer on a freshly loaded scene whose clips come from the .wav files under
 * Resources/Sounds. It covers one-shot sounds by name or clip, loops that are shared or kept per
 * postfix, delayed loops, and the mute, pitch and volume settings. The timing rests on
 * AudioSource: a one-shot plays until Time.time passes the clip's length, and a loop plays until
 * it is stopped.
 */
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
	NiceAudioPlayer player { get { return NiceAudioPlayer.Instance; } }

	// The loaded "capture" clip, half a second long.
	static AudioClip Clip ()
	{
		return (AudioClip)Resources.LoadAll ("Sounds") [0];
	}

	[Fact]
	public void OneShotPlaysByNameOrClipIsDroppedWhileBusyAndWarnsOnUnknownNames ()
	{
		player.PlaySound ("capture");
		Assert.True (player.oneShotSoundsSource.isPlaying);
		// The first sound starts at 0.1 s and ends at 0.6 s. If the clip played at 0.4 s had been
		// accepted, it would run until 0.9 s, so silence at 0.7 s shows that it was dropped.
		Scene.Wait (0.3f);
		player.PlaySound (Clip ());
		Scene.Wait (0.3f);
		Assert.False (player.oneShotSoundsSource.isPlaying);
		player.PlaySound (Clip ());
		Assert.True (player.oneShotSoundsSource.isPlaying);
		player.PlaySound ("nope");
		// log holds the console output, which SceneTest redirects.
		Assert.Contains ("Can't find audioclip with name : nope", log.ToString ());
	}

	[Fact]
	public void LoopsPlaySharedOrPerPostfixUntilStopped ()
	{
		player.PlayLoopSound (Clip ());
		player.PlayLoopSound (Clip (), 0, "a");
		// One second is longer than the 0.5 s clip, so isPlaying can only stay true through the
		// loop branch.
		Scene.Wait (1);
		Assert.True (player.loopSoundSource.isPlaying);
		GameObject loop = Engine.scene.Find (o => o.name == "LoopSoundObject_a");
		Assert.True (loop.GetComponent<AudioSource> ().isPlaying);
		player.StopLoopSound ("a");
		// Removal needs a frame, because a destroy queued with Object.Destroy only takes effect at
		// the end of RunFrame. The implicit bool then reads false.
		Engine.RunFrame (0.1f);
		Assert.False (loop);
		Assert.True (player.loopSoundSource.isPlaying);
		player.StopLoopSound ();
		Assert.False (player.loopSoundSource.isPlaying);
	}

	[Fact]
	public void DelayedLoopStartsAfterItsDelayUnlessStopped ()
	{
		player.PlayLoopSound (Clip (), 0.5f);
		// Three frames (0.3 s) is still short of the 0.5 s delay, and the next three frames pass
		// it.
		Scene.Wait (0.3f);
		Assert.False (player.loopSoundSource.isPlaying);
		Scene.Wait (0.3f);
		Assert.True (player.loopSoundSource.isPlaying);
		player.StopLoopSound ();
		player.PlayLoopSound (Clip (), 0.5f);
		// Stopping before the delay ends keeps the loop from ever starting.
		player.StopLoopSound ();
		Scene.Wait (1);
		Assert.False (player.loopSoundSource.isPlaying);
	}

	[Fact]
	public void SettingsReachTheirSources ()
	{
		player.PlayLoopSound (Clip (), 0, "a");
		player.MuteSounds (true);
		Assert.True (player.oneShotSoundsSource.mute && player.loopSoundSource.mute);
		player.SetLoopPitch (0.5f);
		player.SetLoopVolume (0.25f);
		Assert.Equal (0.5f, player.loopSoundSource.pitch);
		Assert.Equal (0.25f, player.loopSoundSource.volume);
		// The loop volume also reaches the per-postfix source.
		Assert.Equal (0.25f, Engine.scene.Find (o => o.name == "LoopSoundObject_a").GetComponent<AudioSource> ().volume);
	}
}
