/*
 * Fades a ribbon canvas group and a character image, each with its own duration, handing each
 * DOTween fade to the notify scene manager's FadeWait so a coroutine can yield on it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace Assets.Scripts.Application.Menu.Notify
{
    public class LoginBonusFade : MonoBehaviour
    {
        [SerializeField] private CanvasGroup ribbon;
        [SerializeField] private RawImage character;
        [SerializeField] private float ribbonDuration = 0.2f;
        [SerializeField] private float characterDuration = 0.2f;

        /// <summary>
        /// Sets both elements to fully transparent at once.
        /// </summary>
        public void ResetAlpha()
        {
            ribbon.alpha = 0.0f;
            // Keeps the image's RGB and changes only alpha.
            character.color = new Color(character.color.r, character.color.g, character.color.b, 0.0f);
        }

        /// <summary>
        /// end is the target alpha; the tween runs for ribbonDuration seconds.
        /// </summary>
        public IEnumerator StartFadeRibbon(float end)
        {
            yield return NotifySceneManager.Instance.FadeWait(ribbon.DOFade(end, ribbonDuration));
        }

        public IEnumerator StartFadeCharacter(float end)
        {
            yield return NotifySceneManager.Instance.FadeWait(character.DOFade(end, characterDuration));
        }
    }
}
