using UnityEngine;

/// <summary>
/// Keeps one shared player for sound effects that survives scene loads.
/// </summary>
public class AudioManager : MonoBehaviour {
	public AudioSource _audio;
	public AudioClip coinSound;
	public AudioClip dieSound;
	public AudioClip gameOverSound;
	public AudioClip levelClearSound;
	public AudioClip clickSound;

	private static AudioManager m_Instance;
	public static AudioManager Instance{
		get{
			return m_Instance;
		}
	}

	/// <summary>
	/// A later copy destroys itself, so Instance stays the first manager across scenes.
	/// </summary>
	public void Awake(){
		if (FindObjectsOfType (typeof(AudioManager)).Length > 1) {
			Destroy(gameObject);
			return;
		}
		m_Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only "coin", "gameover", "die", "levelclear" and "click" play a clip; any other name is
	/// ignored.
	/// </summary>
	public void PlaySound(string soundName){
		if (soundName == "coin") {
			_audio.PlayOneShot(coinSound);
		}
		else if (soundName == "gameover") {
			_audio.PlayOneShot(gameOverSound);
		}
		else if (soundName == "die") {
			_audio.PlayOneShot(dieSound);
		}
		else if (soundName == "levelclear") {
			_audio.PlayOneShot(levelClearSound);
		}
		else if (soundName == "click") {
			_audio.PlayOneShot(clickSound);
		}
	}

}
