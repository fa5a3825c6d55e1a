/*
 * An empty MonoBehaviour component with no fields or behavior of its own.
 */
using DG.Tweening;
using UniRx.Triggers;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult
{
    public class RewardDialogController : MonoBehaviour
    {

    }

}
