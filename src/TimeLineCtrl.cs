/*
 * Plays PlayableDirectors from a list by index, entry 0 at Start and entry 1 on PlayerInit, and
 * stops all of them on TimelineStopAll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;

public class TimeLineCtrl : InternalTriggerBasePersonas
{
	public List<PlayableDirector> playableDirectors;
	
	public override void InternalTrigger (string eventName = null, string payload = null )
	{
		switch (eventName)
		{
			case "PlayerInit":
				StartTimeline(1);
				break;
			
			
			case "TimelineStopAll":
				TimelineStopAll();
				break;
		}
	}
	
	private void Start()
	{
		StartTimeline(0);
	}
	
	void TimelineStopAll()
	{
		foreach (var VARIABLE in playableDirectors)
		{
			VARIABLE.Stop();
		}
	}
	
	void StartTimeline(int id)
	{
		// id must be a valid index, so PlayerInit needs at least two entries.
		playableDirectors[id].Play();
	}
	
}
