// Stand-in for the EMTransition asset's transition component: keeps its threshold (how far the
// transition has gone). Nothing is rendered.
using UnityEngine;

public class EMTransition : MonoBehaviour
{
    [Range(0f, 1f)]
    public float threshold;
}
