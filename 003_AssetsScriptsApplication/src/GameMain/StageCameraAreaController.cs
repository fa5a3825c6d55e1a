/*
 * Picks random points inside this object's box, whose size is given by its local scale.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class StageCameraAreaController : StageCameraAreaBase
    {
        public Vector3 GenerateRandomPosition()
        {
            var v =
                Vector3.right * UnityEngine.Random.Range((-(transform.localScale.x / 2.0f)), (transform.localScale.x / 2.0f)) +
                Vector3.up * UnityEngine.Random.Range((-(transform.localScale.y / 2.0f)), (transform.localScale.y / 2.0f)) +
                Vector3.forward * UnityEngine.Random.Range((-(transform.localScale.z / 2.0f)), (transform.localScale.z / 2.0f));
            // Offsets are drawn along local axes, then rotated and moved into world space: a scale
            // of (4, 2, 2) gives x within ±2 and y and z within ±1 around the position.
            v = transform.rotation * v + transform.position;
            return v;
        }
    }
}
