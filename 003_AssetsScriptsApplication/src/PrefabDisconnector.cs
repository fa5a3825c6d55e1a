/*
 * Destroys this component immediately on Start, in edit mode as well as play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PrefabDisconnector : MonoBehaviour
{
    void Start()
    {
        DestroyImmediate(this);
    }
}
