using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter.Effect
{
    /// <summary>
    /// A pooled effect: shown at its character and played, and inactive again, so free for
    /// reuse, once its particles have stopped.
    /// </summary>
    public class ChibiCharacterEffectController : MonoBehaviour
    {
        public void ActiveEffect(ChibiCharacterController character)
        {
            transform.position = character.transform.position;
            gameObject.SetActive(true);
            foreach (var particle in GetComponentsInChildren<ParticleSystem>())
            {
                particle.Play();
            }
        }

        private void LateUpdate()
        {
            foreach (var particle in GetComponentsInChildren<ParticleSystem>())
            {
                if (particle.isPlaying)
                {
                    return;
                }
            }
            gameObject.SetActive(false);
        }
    }
}
