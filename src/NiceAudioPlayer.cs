/*
 * Plays clips loaded by name from the Resources Sounds folder. One-shot sounds go through a shared
 * source. Looping sounds go either through a shared loop source or through child objects, one per
 * postfix string. A delayed loop is stored as a countdown that Update turns into a normal loop
 * call, and StopLoopSound with no postfix cancels it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof(AudioSource))]
public class NiceAudioPlayer : MonoBehaviour
{
	public static NiceAudioPlayer Instance;
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;
	public AudioSource[] sources;
	/// <summary>
	/// Keyed by clip name and filled only in Awake; every play call looks its clip up here.
	/// </summary>
	Dictionary<string,AudioClip> sounds = new Dictionary<string, AudioClip>();
	bool isSoundMuted;
	/// <summary>
	/// One looping object per postfix; a postfix still in the list is not started again.
	/// </summary>
	SortedList<string,GameObject> loopObjectsList = new SortedList<string,GameObject>();
	
	float delayedLoopPlay = 0;
	float delayedPlay = 0;
	AudioClip delayedLoopClip;
	AudioClip delayedClip;
	
	/// <summary>
	/// True while a delayed loop is pending; Update counts down only while it is set, and
	/// StopDelayedSound clears it to cancel.
	/// </summary>
	bool canStop;
	
	void Awake ()
	{
		Instance = this;		
		GetAllSounds ();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (delayedLoopPlay > 0 && canStop) {
			// Example: a 1.5 second delay runs down by frame time until it reaches zero, then the
			// stored clip plays on the shared loop source, since this call passes no postfix.
			delayedLoopPlay -= Time.deltaTime;
			if (delayedLoopPlay <= 0) {
				delayedLoopPlay = 0;
				PlayLoopSound (delayedLoopClip);
			}
		}
	}
	
	void GetAllSounds ()
	{
		// Every asset here is cast to AudioClip, so a non-clip asset in the folder throws, and two
		// clips with the same name make Add throw.
		object[] _sounds = Resources.LoadAll ("Sounds");
		if (_sounds.Length > 0) {
			foreach (object sound in _sounds) {
				AudioClip snd = (AudioClip)sound;
				sounds.Add (snd.name, snd);
			}
		} else {
			Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}
	
	//используется только для одиночного воспроизведения
	public void PlaySound (string clipName)
	{
		if(!string.IsNullOrEmpty(clipName)){
			if (sounds.ContainsKey (clipName)) {
				//если уже воспроизводится - прерываем
				if (!oneShotSoundsSource.isPlaying) {
					// A request made while this source is still playing is dropped, not queued or
					// restarted.
					oneShotSoundsSource.PlayOneShot (sounds [clipName]);
				}
			} else
				Debug.LogWarning ("Can't find audioclip with name : " + clipName);
		}else
			Debug.LogWarning ("Audioclip not attached to script");
	}
	
	//используется только для одиночного воспроизведения
	public void PlaySound (AudioClip clip)
	{
		if(clip){
			// The passed clip is used only for its name; the dictionary's clip of that name is
			// what plays.
			if (sounds.ContainsKey (clip.name)) {
				//если уже воспроизводится - прерываем
				if (!oneShotSoundsSource.isPlaying) {
					oneShotSoundsSource.PlayOneShot (sounds [clip.name]);
				}
			} else
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
		}else
			Debug.LogWarning ("Audioclip not attached to script");
	}
	
	public void PlayLoopSound (AudioClip clip, float delay = 0, string postfix = "")
	{
		if(clip){
			if (sounds.ContainsKey (clip.name)) {
				//если уже воспроизводится - прерываем
				//если без задержки
				if (delay == 0){
					//если без постфикса
					if(postfix == string.Empty){
						// If the shared loop is already playing, the call is ignored and the
						// current clip keeps looping.
						if (!loopSoundSource.isPlaying) {
							loopSoundSource.clip = sounds[clip.name];
							loopSoundSource.loop = true;
							loopSoundSource.Play();
						}
					}//если с постфиксом
					else if (!loopObjectsList.ContainsKey (postfix)){
						CreateLoopObject(clip, postfix);
					}
				}//если с задержкой, то только для общего источника
				else{
					// A delayed request ignores postfix, and it replaces the clip and delay of any
					// pending one.
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			} else
				Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
		}else
			Debug.LogWarning ("Audioclip not attached to script");
	}
	
	void CreateLoopObject(AudioClip clip, string postfix)
	{
		GameObject obj = new GameObject();
		obj.transform.parent = transform;
		obj.AddComponent<AudioSource>();
		obj.name = "LoopSoundObject_"+postfix;
		// The new source keeps its default volume, because SetLoopVolume only reaches loop objects
		// that exist when it is called, and the object is not added to the sources array that
		// MuteSounds walks.
		obj.GetComponent<AudioSource>().clip = sounds[clip.name];
		obj.GetComponent<AudioSource>().loop = true;
		obj.GetComponent<AudioSource>().Play();		
		// The entry added here keeps a second object from being made for this postfix until
		// StopLoopSound removes it.
		loopObjectsList.Add(postfix, obj);
	}
	
	//остановка циклического звука
	public void StopLoopSound (string postfix = "")
	{
		//если без постфикса
		if (postfix == string.Empty) {
			loopSoundSource.Stop ();
			loopSoundSource.loop = false;
			loopSoundSource.clip = null;
			// Also cancels a pending delayed loop, which would otherwise start on the shared
			// source after this stop.
			StopDelayedSound ();
		} 
		//если с постфиксом
		else {
			// An unknown postfix is ignored.
			if (loopObjectsList.ContainsKey (postfix)) {
				Destroy (loopObjectsList [postfix].gameObject);
				loopObjectsList.Remove (postfix);
			}
		}
	}
	
	//останавливаем отложенный с едиого источника
	void StopDelayedSound ()
	{
		if (canStop) {
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;			
		}
	}
	
	public void MuteSounds (bool flag)
	{
		foreach (AudioSource source in sources) {
			source.mute = flag;
		}
	}
	
	//установка настроек звука извне
	public void SetLoopPitch (float value)
	{
		// Sets only the shared loop source; postfix loop objects keep their own pitch.
		loopSoundSource.pitch = value;
	}
	
	public void SetLoopVolume (float value)
	{
		loopSoundSource.volume = value;
		if (loopObjectsList.Count > 0) {
			foreach (GameObject obj in loopObjectsList.Values) {
				obj.GetComponent<AudioSource> ().volume = value;
			}
		}
	}
}
