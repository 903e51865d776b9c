/*
 * A serializable UnityEvent that carries two strings: an event name and a payload.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class CustomEvent : UnityEvent<string, string>
{
}
