// Stand-in for the EMTransition asset's transition component: keeps its threshold (how far the
// transition has gone) and its gradation texture. Nothing is rendered.
using UnityEngine;

public class EMTransition : MonoBehaviour
{
    [Range(0f, 1f)]
    public float threshold;

    /// <summary>The texture whose gradation the transition follows.</summary>
    public Texture gradationTexture;
}
