/*
 * Moves a UI rect to the world point under a screen position, then plays every assigned particle
 * system.
 */
using UnityEngine;

namespace Assets.Scripts.Application
{
    public class TouchEffectManager : MonoBehaviour
    {
        [SerializeField]
        private ParticleSystem[] system;

        [SerializeField]
        private RectTransform rect;

        public void OnPointerDown(Vector3 position)
        {
            // Camera.main is the camera tagged MainCamera; the z of position sets the distance
            // from it.
            rect.position = Camera.main.ScreenToWorldPoint(position);
            foreach (var p in system)
            {
                p.Play();
            }
        }
    }
}
