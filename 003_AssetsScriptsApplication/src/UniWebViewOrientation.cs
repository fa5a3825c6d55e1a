/*
 * Orientation choices with explicit values: Portrait is 0 and LandScape is 1.
 */
using UnityEngine;

public enum UniWebViewOrientation
{
    Portrait = 0,
    
    LandScape = 1
}
