/*
 * Lists three particle event kinds: none, attack and UI.
 */
using UnityEngine;

public enum ParticleEvent 
{
	None,
	Attack,
    UI
}
