/*
 * Plays a one-shot encore animation and reports completion through IsDone, which a caller polls.
 * Initialization picks the staging group and sound effect from the streak, enables the animation
 * variant for the encore type, and starts a timed coroutine. A screen tap cancels that coroutine
 * and sets IsDone at once.
 */
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Cri;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.EventEncore
{
    public class EncoreAnimationController : MonoBehaviour
    {
        /// <summary>
        /// Set true by the timer or by a tap.
        /// </summary>
        public bool IsDone { get; private set; }

        [SerializeField]
        private GameObject encoreGroup1;
        [SerializeField]
        private GameObject encoreGroup2;

        [SerializeField]
        private GameObject normalAnimation;
        [SerializeField]
        private GameObject specialAnimation;
        [SerializeField]
        private GameObject secretAnimation;

        [SerializeField]
        private float encoreAnimationDuration = 3.3f;
        [SerializeField]
        private float streakEncoreAnimationDuration = 3.3f;

        /// <summary>
        /// Kept so OnClickScreen can stop the pending wait.
        /// </summary>
        private Coroutine animationWaitRoutine;

        public void InitializeEncoreAnimation(long encoreType, long streak)
        {
            // Only a streak of 2 or more uses the streak staging; 0 and 1 use the normal group.
            var doStreakStaging = streak > 1;

            encoreGroup1.SetActive(doStreakStaging);
            encoreGroup2.SetActive(!doStreakStaging);

            Singleton<Sound>.Instance.PlaySE(doStreakStaging ? Brarevel.SE.SE.BTL_TREASURE_03_13 : Brarevel.SE.SE.BTL_TREASURE_02_32);

            // A type other than 1, 2 or 3 enables no animation variant, but the wait still runs.
            switch (encoreType)
            {
                // 1: ノーマル
                case 1: 
                    normalAnimation.SetActive(true);
                    break;
                
                // 2: スペシャル
                case 2: 
                    specialAnimation.SetActive(true);
                    break;
                
                // 3: シークレット
                case 3: 
                    secretAnimation.SetActive(true);
                    break;
            }

            // Only a streak of exactly 0 uses encoreAnimationDuration. A streak of 1 shows the
            // normal group but waits streakEncoreAnimationDuration.
            animationWaitRoutine = StartCoroutine(WaitAnimationRoutine(streak == 0 ? encoreAnimationDuration : streakEncoreAnimationDuration));
        }

        private IEnumerator WaitAnimationRoutine(float duration)
        {
            yield return YieldCache.WaitForSeconds(duration);
            
            IsDone = true;
        }

        public void OnClickScreen()
        {
            // Null after a tap has already stopped the routine.
            if(animationWaitRoutine != null)
            {
                StopCoroutine(animationWaitRoutine);
                animationWaitRoutine = null;
            }

            IsDone = true;
        }
    }
}
