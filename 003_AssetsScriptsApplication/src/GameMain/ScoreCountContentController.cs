/*
 * Holds one floating score label. InitializeCount sets its text and makes it fully transparent, so
 * callers must raise CanvasGroup.alpha before showing it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain
{
    public class ScoreCountContentController : MonoBehaviour
    {
        [SerializeField]
        Text label;
        [SerializeField]
        CanvasGroup group;

        public CanvasGroup CanvasGroup { get { return group; } }

        public void InitializeCount(string count)
        {
            group.alpha = 0;
            label.text = count;
        }

    }
}
