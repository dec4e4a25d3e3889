/*
 * Keeps one persistent background-music player across scene loads and fades its volume with
 * DOTween. Start compares each new scene's MusicID with _gameManager.MusicID. A different track
 * replaces the old player, and the same track keeps the old one playing and destroys the newcomer.
 */
using UnityEngine;
using DG.Tweening;
public class musicManager : define
{
	public static musicManager Instance = null;

	public int MusicID;
	private Tween tween;

	void Awake()
	{

	}
	void Start()
	{

		if (Instance == null)
		{
			_gameManager.MusicID = MusicID;
			Instance = this;
			DontDestroyOnLoad(transform.gameObject);
		}
		else
		{
			if (_gameManager.MusicID != MusicID)
			{
				Destroy(Instance.gameObject);
				Instance = this;
				_gameManager.MusicID = MusicID;
				DontDestroyOnLoad(transform.gameObject);
			}
			else
			{
				Destroy(transform.gameObject);
			}
		}
	}



	public void changeMusic(int id)
	{
		cleanTween();
		// For id 3 this loads the clip at Audios/Music/music_3 from Resources. The volume is reset
		// to 1 because slowStop may have left it at 0.
		string mPath = "Audios/Music/music_" + id;
		_gameManager.MusicID = id;
		MusicID = id;
		gameObject.GetComponent<AudioSource>().clip = Resources.Load(mPath, typeof(AudioClip)) as AudioClip;
		gameObject.GetComponent<AudioSource>().volume = 1;
		gameObject.GetComponent<AudioSource>().Play();
	}
	public void stopMusic()
	{
		gameObject.GetComponent<AudioSource>().Pause();
	}
	public void playMusic()
	{
		gameObject.GetComponent<AudioSource>().Play();
	}


	public void slowStop()
	{
		// Killing the previous fade first stops two tweens from writing the volume at the same
		// time.
		cleanTween();
		tween = DOTween.To(() => gameObject.GetComponent<AudioSource>().volume, x => gameObject.GetComponent<AudioSource>().volume = x, 0, 1.0f);
	}
	public void slowPlay()
	{
		cleanTween();
		tween = DOTween.To(() => gameObject.GetComponent<AudioSource>().volume, x => gameObject.GetComponent<AudioSource>().volume = x, 1, 1.0f);
	}

	void cleanTween()
	{
		if (tween != null)
		{
			tween.Kill();
			tween = null;
		}
	}
}
