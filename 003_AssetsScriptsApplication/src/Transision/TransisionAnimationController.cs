/*
 * Plays a screen-transition effect chosen by preset name: it asks Fade to run the fade a
 * TransisionAnimationPreset describes and, when the preset names them, runs DOTween move and scale
 * animations on two target objects. The preset is resolved in Awake, in the Awake overload for
 * objects set up from code, or in SetTransisionAnimation, while the move and scale presets are
 * looked up only in the two Awake paths. RequestTransision then starts everything in the same
 * frame and returns false when no preset is loaded.
 */
using UnityEngine;
using Assets.Scripts.Application.Preset;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.DoTween;
using DG.Tweening;

namespace Assets.Scripts.Application.Transision
{
    // 画面間を遷移するアニメーションを制御するコンポーネント
    public class TransisionAnimationController : MonoBehaviour 
    {
        [SerializeField, TransisionAnimationPresetPulldown]
        private string presetNameTransisionAnimation;
        private TransisionAnimationPreset transisionAnimation;    // 画面間を遷移するアニメーション情報

        [SerializeField]
        private GameObject moveTarget;
        [SerializeField]
        private GameObject scaleTarget;
        /// <summary>
        /// DOTween presets named by the transition preset; each stays null when its name is empty,
        /// and the matching animation is then skipped.
        /// </summary>
        private DoTweenAnimationPreset moveAnimation;
        private DoTweenAnimationPreset scaleAnimation;

        // forでまわすから、setterでいいと僕は思っている
        public void SetTransisionAnimation(string priset)
        {
            // 分かりやすくするため
            this.name = priset;
            presetNameTransisionAnimation = priset;
            if (!string.IsNullOrEmpty(this.presetNameTransisionAnimation))
            {
                // Only the transition preset is reloaded here; moveAnimation and scaleAnimation
                // keep whatever the last Awake call loaded.
                this.transisionAnimation = TransisionAnimationPresetSettings.Instance[this.presetNameTransisionAnimation];
            }
        }

        void Awake()
        {
            // プリセット名が指定されている場合のみ
            if (!string.IsNullOrEmpty(this.presetNameTransisionAnimation))
            {
                transisionAnimation = TransisionAnimationPresetSettings.Instance[this.presetNameTransisionAnimation];
            }

            // 拡大対象かプリセットが無い場合はアニメーションは行わない

            if (scaleTarget == null || transisionAnimation == null) { return; }

            // These lookups run only past the check above, so a missing scaleTarget also leaves
            // the move animation unset.
            if (!string.IsNullOrEmpty(transisionAnimation.PresetTargetMoveAnimation))
            {
                moveAnimation = DoTweenAnimationPresetSettings.Instance[transisionAnimation.PresetTargetMoveAnimation];
            }
            if (!string.IsNullOrEmpty(transisionAnimation.PresetTargetScaleAnimation))
            {
                scaleAnimation = DoTweenAnimationPresetSettings.Instance[transisionAnimation.PresetTargetScaleAnimation];
            }

        }

        /// <summary>
        ///  Awake関数の代わりをするやつ
        /// </summary>
        public void Awake(GameObject a_moveTarget, GameObject a_scaleTarget)
        {
            // プリセット名が指定されている場合のみ
            if (!string.IsNullOrEmpty(this.presetNameTransisionAnimation))
            {
                transisionAnimation = TransisionAnimationPresetSettings.Instance[this.presetNameTransisionAnimation];
            }

            moveTarget = a_moveTarget;
            scaleTarget = a_scaleTarget;

            // transisionAnimation is read without a null check, so the preset name must already be
            // set and resolvable; unlike Awake, no target check is made.
            if (!string.IsNullOrEmpty(transisionAnimation.PresetTargetMoveAnimation))
            {
                moveAnimation = DoTweenAnimationPresetSettings.Instance[transisionAnimation.PresetTargetMoveAnimation];
            }
            if (!string.IsNullOrEmpty(transisionAnimation.PresetTargetScaleAnimation))
            {
                scaleAnimation = DoTweenAnimationPresetSettings.Instance[transisionAnimation.PresetTargetScaleAnimation];
            }
        }

        public bool RequestTransision(Fade.Priolity pri)
        {
            // プリセットの情報がない場合は機能しない
            if (transisionAnimation == null) { return false; }

            // The fade starts first; the target animations start right after it in the same call.
            Fade.Instance.Start(pri, transisionAnimation, 0);

            // 各リクエスト開始
            if (this.moveAnimation != null && this.moveTarget != null)
            {
                StartMoveAnimation();
            }

            if (this.scaleAnimation != null && this.scaleTarget != null)
            {
                StartScaleAnimation();
            }

            return true;
        }

        private void StartMoveAnimation()
        {
            // An existing DOTweenAnimation with the preset's id is reused, so repeated transitions
            // do not pile up components; otherwise a new one is added.
            DG.Tweening.DOTweenAnimation anim = moveTarget.gameObject.GetDoTweenAnimation(this.moveAnimation.id)
                ?? moveTarget.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();


            anim.Copy(this.moveAnimation);

            // For ObjectZoom the move ends at this controller's world position instead of the
            // preset's end value, and the animation type is forced to Move.
            if(this.transisionAnimation.ZoomType == TransisionAnimationPreset.TargetZoomType.ObjectZoom)
            {
                if(this.scaleAnimation != null && this.scaleTarget != null)
                {
                    // scaleTarget briefly takes the scale animation's end scale while this
                    // position is read, so if this object sits under scaleTarget the destination
                    // is where it will be after the zoom; the scale then goes back to one, the
                    // value the scale tween also restores when it completes.
                    this.scaleTarget.transform.localScale = this.scaleAnimation.endValueV3;
                    anim.endValueV3 = this.transform.position;
                    this.scaleTarget.transform.localScale = Vector3.one;
                }
                else
                {
                   anim.endValueV3 = this.transform.position;
                }
                anim.animationType = DG.Tweening.Core.DOTweenAnimationType.Move;

            }
            anim.target = moveTarget.transform;
            anim.CreateTween();
            anim.tween.OnComplete(() =>
            {
                // After the move the target snaps back to the world origin, ready for the next
                // transition.
                moveTarget.transform.position = Vector3.zero;
            });
            anim.DOPlay();
        }

        private void StartScaleAnimation()
        {
            DG.Tweening.DOTweenAnimation anim = scaleTarget.gameObject.GetDoTweenAnimation(this.scaleAnimation.id)
                ?? scaleTarget.gameObject.AddComponent<DG.Tweening.DOTweenAnimation>();

            anim.Copy(this.scaleAnimation);
            anim.target = this.scaleTarget.transform;
            anim.CreateTween();
            anim.tween.OnComplete(() =>
            {
                // Scale returns to one after the tween, so a later transition starts from normal
                // size.
                scaleTarget.transform.localScale = Vector3.one;
            });
            anim.DOPlay();
        }
    }
}
