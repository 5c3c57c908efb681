/*
 * Plays background music and short sound effects for the whole game from one persistent object.
 * The first instance becomes the singleton and survives scene loads, while later copies destroy
 * themselves. Volume settings are loaded from and saved to PlayerPrefs. Music changes go through
 * playMusic, which loads a clip from Resources and cross-fades to it in a coroutine, and each
 * scene load picks a track by scene name. Effects go through playSound, which takes an AudioSource
 * from a pool of components on this object, plays the clip once, and returns the source to the
 * pool when the clip ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
	public const string loginMusic = "login";
	public const string buildingMusic = "building";
	public const string battleMusic = "battle";

	private static SoundManager _instance;

	public AudioClip btnClickSound;
	public AudioClip uiOpenSound;
	public AudioClip closeBtnSound;
	public AudioClip tabClickSound;
	public AudioClip martchAccSound;
	public AudioClip troopBeginBuildSound;
	public AudioClip troopFinishBuildSound;
	public AudioClip troopBeginRepairSound;
	public AudioClip troopFinishRepairSound;
	public AudioClip defenceBeginBuildSound;
	public AudioClip defenceFinishBuildSound;
	public AudioClip defenceBeginRepairSound;
	public AudioClip defenceFinishRepairSound;
	public AudioClip useItemSound;
	public AudioClip removeGemSound;
	public AudioClip startMarchSound;
	public AudioClip startBuildSound;
	public AudioClip endBuildSound;
	public AudioClip reduceTimeSound;
	public AudioClip reciveSystemNoticeSound;
	public AudioClip reciveMailSound;
	public AudioClip sendMailSound;
	public AudioClip purchaseSuccessSound;
	public AudioClip releaseHero;
	public AudioClip killHero;
	public AudioClip heroMarchSound;

	/// <summary>
	/// Music plays on the AudioSource already on this object; effect sources are added alongside it
	/// and kept in list while idle.
	/// </summary>
	AudioSource musicAudioSource = null;
	private List<AudioSource> list = new List<AudioSource> (); 
	void Awake()
	{
		// A second manager, for example from reloading a scene that contains one, removes itself
		// before reading prefs or claiming the singleton.
		if (_instance != null) 
		{
			Destroy(this.gameObject);
			return; 
		}

		if (PlayerPrefs.HasKey ("MusicVol"))
		{
			_musicVolumeScale = PlayerPrefs.GetFloat ("MusicVol");
		}

		if (PlayerPrefs.HasKey ("SoundVol"))
		{
			_soundVolumeScale = PlayerPrefs.GetFloat ("SoundVol");
		}

		_instance = this;
		DontDestroyOnLoad (gameObject);
		musicAudioSource = GetComponent<AudioSource>();
	}

	public static SoundManager instance 
	{
		get { return _instance; }
	}

	void Start()
	{
		if(musicAudioSource.clip == null || musicAudioSource.clip.name != loginMusic)
		{
			SoundManager.playMusic(loginMusic);
		}
	}

	private float _musicVolumeScale = 1f;
	public float musicVolumeScale
	{
		set
		{
			_musicVolumeScale = value;
			// The value is saved and applied only when a clip is loaded; at 0 the music is paused,
			// and raising the volume again resumes it.
			if (musicAudioSource.clip != null) 
			{
				PlayerPrefs.SetFloat ("MusicVol", value);
				musicAudioSource.volume = _musicVolumeScale;
				if(_musicVolumeScale == 0)
				{
					musicAudioSource.Pause();
				}
				else if(!musicAudioSource.isPlaying)
				{
					musicAudioSource.Play();
				}
			}
		}
		get
		{
			return _musicVolumeScale;
		}
	}

	public static void playMusic(string clipName)
	{
		if (instance != null) 
		{	
			instance.playTheMusic(clipName);
		}
	}

	private AudioClip _musicClip;
	private Coroutine _cor;
	protected void playTheMusic(string clipName)
	{
		// When music is disabled in GameConfig, nothing is loaded and the current track keeps
		// playing.
		if(!GameConfig.enableMusic)return;

		_musicClip = Resources.Load<AudioClip>("music/"+clipName);

		// Stopping a running fade first means only the latest request completes; its fade-out
		// starts from whatever volume the interrupted fade had reached.
		if (_cor != null) 
		{
			StopCoroutine(_cor);
		}
		_cor = StartCoroutine (crossFadeMusic ());
	}

	IEnumerator crossFadeMusic()
	{
		int fadeFrame = 20;
		
		if(musicAudioSource.clip != null)
		{
			float volume = musicAudioSource.volume;
			// 21 steps 0.03 seconds apart fade the volume to 0 over about 0.63 seconds.
			for(int step=0;step<=fadeFrame;step++)
			{
				musicAudioSource.volume = Mathf.Lerp(volume, 0f, step*1.0f/fadeFrame);
				yield return new WaitForSeconds(0.03f);
			}
			
			musicAudioSource.clip  = null;
		}
		
		if(_musicClip != null)
		{
			musicAudioSource.clip = _musicClip;
			musicAudioSource.loop = true;
			// The volume ramp runs while the source is paused, so the track starts at full volume
			// once the ramp ends, and only if the music volume is above 0.
			musicAudioSource.Pause();
			
			for(int step=0;step<=fadeFrame;step++)
			{
				musicAudioSource.volume = Mathf.Lerp(0, musicVolumeScale, step*1.0f/fadeFrame);
				yield return new WaitForSeconds(0.03f);
			}

			if(musicVolumeScale > 0)
				musicAudioSource.Play();
		}
	}

	private float _soundVolumeScale = 1f;
	public float soundVolumeScale
	{
		set
		{
			_soundVolumeScale = value;
			PlayerPrefs.SetFloat ("SoundVol", value);
		}
		get
		{
			return _soundVolumeScale;
		}
	}

	public List<AudioSource> playingSoundList = new List<AudioSource>();

	public static void playSound(AudioClip clip, float delay = 0)
	{
		if (instance != null) 
		{
			instance.playTheSound(clip, delay);
		}
	}

	protected void playTheSound(AudioClip clip, float delay = 0)
	{
		if(soundVolumeScale <= 0)return;
		if (clip == null) return;

		// With more than 8 sources in use the sound is dropped, so at most 9 effects play at once.
		if (playingSoundList.Count > 8) 
		{
			return;
		}

		// A close-button sound is dropped while an open or close sound is still playing, so the
		// two do not overlap.
		if (clip == closeBtnSound && playingSoundList.Find(p=>p.clip == uiOpenSound || p.clip == closeBtnSound) != null) 
		{
			return;
		}

		// The coroutine runs up to its first yield immediately, so the source is already in
		// playingSoundList when this returns.
		StartCoroutine (playOneShotSound(clip, delay));
	}

	IEnumerator playOneShotSound(AudioClip clip, float delay = 0)
	{
		AudioSource source = getAudioSource();
		if(source == null)yield break;

		source.clip = clip;
		source.volume = soundVolumeScale;
		source.loop = false;
		source.PlayDelayed (delay);

		playingSoundList.Add (source);

		yield return null;
		// Waiting one frame plus the clip length and the delay covers the whole playback before
		// the source is recycled.
		yield return new WaitForSeconds (clip.length + delay);

		recycleAudioSource (source);
	}

	private void recycleAudioSource(AudioSource a)
	{
		a.enabled = false;
		a.clip = null;

		// Disabling and clearing the source keeps it idle in the pool; the Contains check stops a
		// source from being pooled twice.
		if (playingSoundList.Contains (a)) playingSoundList.Remove (a);

		if (list.Contains (a)) return;
		list.Add (a); 
	}
	
	private AudioSource getAudioSource()
	{
		// The pool grows only when it is empty, by one AudioSource per call, and sources are
		// reused last in, first out.
		if (list.Count == 0) 
		{
			list.Add(this.gameObject.AddComponent<AudioSource>()); 
		}

		int count = list.Count; 
		AudioSource go = list[count - 1]; 
		list.RemoveAt(count - 1); 
		go.enabled = true; 
		return go; 
	}

	void OnLevelWasLoaded(int level)
	{
		if(Application.loadedLevelName == "BuildingScene")
		{
			// Each branch restarts music only when the current clip has a different name, so
			// moving between scenes that share a track does not restart it.
			if(musicAudioSource.clip == null || musicAudioSource.clip.name != buildingMusic)
			{
				SoundManager.playMusic(buildingMusic);
			}
		}
		else if(Application.loadedLevelName == "LoginScene")
		{
			if(musicAudioSource.clip == null || musicAudioSource.clip.name != loginMusic)
			{
				SoundManager.playMusic(loginMusic);
			}
		}
		else if(Application.loadedLevelName == "BattleScene" || Application.loadedLevelName == "WorldScene")
		{
			if(musicAudioSource.clip == null || musicAudioSource.clip.name != battleMusic)
			{
				SoundManager.playMusic(battleMusic);
			}
		}
	}

	void OnApplicationPause(bool paused) 
	{
		// Pausing stops any fade and drops the clip. On resume, crossFadeMusic runs again, skips
		// the fade-out and fades _musicClip in from silence.
		if (paused) 
		{
			if(_cor != null)
			{
				StopCoroutine(_cor);
			}
			if(musicAudioSource != null)
			{
				musicAudioSource.clip = null;
			}
		}
		else
		{
			_cor = StartCoroutine (crossFadeMusic ());
		}
	}
}
