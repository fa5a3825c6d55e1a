/*
 * The two yield instructions are shared static instances, while WaitForSeconds creates a new one
 * on every call.
 */
using UnityEngine;

public class YieldCache
{
	public static readonly WaitForEndOfFrame WaitForEndOfFrame = new WaitForEndOfFrame ();
	public static readonly WaitForFixedUpdate WaitForFixedUpdate = new WaitForFixedUpdate ();
	public static WaitForSeconds WaitForSeconds(float time) { return new WaitForSeconds(time); }
}
