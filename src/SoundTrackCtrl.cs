/*
 * Switches the background music on one AudioSource in response to named game events, choosing
 * among prepare, play, boss, game-over and win clips. Some events swap the clip at once, while
 * others store a pending change in schedule_change for FixedUpdate to apply near the clip's loop
 * point. Applying the prepare clip starts a timer that queues the main play clip two seconds
 * later.
 */
using UnityEngine;

public class SoundTrackCtrl : InternalTriggerCtrl
{
	//This script is to control sound track.

	public AudioClip	audio_prepare;
	public AudioClip	audio_play;
	public AudioClip	audio_boss;

	enum zAudioType
	{
		None	= 0,
		Intro	= 1,
		Prepare	= 2,
		Play	= 3,
		Pause	= 4,
		Resume	= 5,
		End		= 6,
		Boss	= 7,
		Win		= 8
	}

	enum zAudioCtrl
	{
		None	= 0,
		Pause	= 1,
		Resume	= 2
	}

	protected Animator		myAnimator;
	protected AudioSource	myAudio;

	private zAudioType		schedule_change	= zAudioType.None;
	private zAudioCtrl		schedule_sytem_change	= zAudioCtrl.None;

	/// <summary>
	/// Set by the first GameEnd or GameWin and never cleared here, so whichever arrives first
	/// decides the final clip and later end or win events are ignored.
	/// </summary>
	protected bool			game_end;

	protected AudioClip		audio_game_over;
	protected AudioClip		audio_game_win;


	public override void InternalTrigger (string eventName = null, string payload = null )
	{
		switch (eventName)
		{
			case "SoundTrackFadeOut":
				myAnimator.SetTrigger("sound_fade_out");
				break;
			case "SoundTrackFadeIn":
				myAnimator.SetTrigger("sound_fade_in");
				break;
			case "GameResume":
				schedule_sytem_change = zAudioCtrl.Resume;
				SoundSystemController(schedule_sytem_change);
				break;
			case "GamePause":
				schedule_sytem_change = zAudioCtrl.Pause;
				SoundSystemController(schedule_sytem_change);
				break;
			case "PlayerInit":
				// Only queued; FixedUpdate applies it once playback reaches the start of the
				// current clip's loop, unlike the events below that swap the clip at once.
				schedule_change = zAudioType.Prepare;
				break;
			case "GameEnd":
				if(!game_end)
				{
					schedule_change = zAudioType.End;
					AudioClipController(schedule_change);
					game_end = true;
				}
				break;
			case "GameWin":
				if (!game_end)
				{
					schedule_change = zAudioType.Win;
					AudioClipController(schedule_change);
					game_end = true;
				}
				break;

			case "InternalBossStart":
				schedule_change = zAudioType.Boss;
				AudioClipController(schedule_change);
				break;
		}
	}
	
	void Start ()
	{
		myAnimator	= GetComponent<Animator>();
		myAudio		= GetComponent<AudioSource>();

		audio_game_over = Resources.Load<AudioClip>("Audio/Game_Over_1");
		audio_game_win = Resources.Load<AudioClip>("Audio/Win_1");
	}

	void AudioClipController(zAudioType type)
	{
		switch (type) 
		{
			case zAudioType.Play:
				myAudio.Stop();
				myAudio.clip = audio_play;
				myAudio.Play();
				break;
			case zAudioType.Prepare:
				myAudio.Stop();
				myAudio.clip = audio_prepare;
				myAudio.Play();
				break;
			case zAudioType.End:
				myAudio.Stop();
				myAudio.clip = audio_game_over;
				myAudio.Play();
				break;
			case zAudioType.Win:
				myAudio.Stop();
				myAudio.clip = audio_game_win;
				myAudio.Play();
				break;

			case zAudioType.Boss:
				myAudio.Stop();
				myAudio.clip = audio_boss;
				myAudio.Play();
				break;
	
		}

		// Clearing here also drops any change still waiting in FixedUpdate, so an immediate swap
		// overrides a queued one.
		schedule_change = zAudioType.None;
	}

	void SoundSystemController( zAudioCtrl type)
	{
		switch (type) 
		{
			case zAudioCtrl.Pause:
				myAudio.Pause();
				break;
			case zAudioCtrl.Resume:
				myAudio.Play();
				break;
		}
		
		schedule_sytem_change = zAudioCtrl.None;
	}
	
	/// <summary>
	/// The first call, 2 seconds after Prepare is applied, queues Play and cancels further repeats.
	/// </summary>
	void PlayTimer()
	{
		schedule_change = zAudioType.Play;
		CancelInvoke("PlayTimer");
	}

	void FixedUpdate ()
	{
		if (schedule_change != zAudioType.None) 
		{
			// Waits for the loop point: with a 30 s clip at time 60.1, 60.1 % 30 = 0.1 < 0.2, so
			// the change fires; at time 45 it keeps waiting.
			if (myAudio.time % myAudio.clip.length < 0.2f)
			{
				if (schedule_change == zAudioType.Prepare)
				{
					// The 100 s repeat never happens because PlayTimer cancels itself on its first
					// run.
					InvokeRepeating("PlayTimer", 2f, 100);
				}

				AudioClipController(schedule_change);
			}

		}
	}
}
