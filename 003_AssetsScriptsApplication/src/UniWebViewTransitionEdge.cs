/*
 * Edge choices numbered explicitly: None is 0, then Top, Left, Bottom, Right 1–4.
 */
using UnityEngine;

public enum UniWebViewTransitionEdge {
    None = 0,
    Top = 1,
    Left = 2,
    Bottom = 3,
    Right = 4
}
