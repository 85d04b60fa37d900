/*
 * Pairs an event name with a numeric limit and is serializable, so it can be edited in the
 * Inspector.
 */
using UnityEngine;
using System;
[Serializable]
public class RateEvent {

	public string RateEventName;
	public int RateEventLimit;

}
