/*
 * Shows a skill cell: the skill icon, plus two background sprites that fade in and out without end
 * while the object is enabled. InitializeRender picks the sprites and starts both looping fades,
 * and OnDisable kills them. The bonus version shows only an icon and clears both backgrounds.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// スキルセルの描写クラス
    /// </summary>
    public class SkillRender : GimmickRenderBase {

        [SerializeField]
        SpriteRenderer baseRender;

        [SerializeField]
        SpriteRenderer bg;
        [SerializeField]
        SpriteRenderer bg2;

        Tweener bgTweener;
        Tweener bg2Tweener;

        public void InitializeRender(SkillCellBehaviour behaviour) {

            baseRender.sprite = GameMainManager.GetInstance().ResourceManager.GetSkillSprite(behaviour);

            bg.sprite = GameMainManager.GetInstance().ResourceManager.GetSkillCellBG(behaviour.EffectType);

            bg2.sprite = bg.sprite;

            // Fades to full alpha over 1 s and back, with -1 meaning endless loops.
            bgTweener = bg.DOFade(1f, 1f).SetLoops(-1, DG.Tweening.LoopType.Yoyo);
            bg2Tweener = bg2.DOFade(1f, 1f).SetLoops(-1, DG.Tweening.LoopType.Yoyo);

        }

        /// <summary>
        /// Runs when the pooled object is hidden, so a reused render does not keep its old fade
        /// tweens.
        /// </summary>
        private void OnDisable() {
            bgTweener.Kill();
            bg2Tweener.Kill();
        }

        public void InitializeBonusSkillRender(long id) {
            baseRender.sprite = GameMainManager.GetInstance().ResourceManager.GetBonusSkillSprite(id);
            bg.sprite = null;
            bg2.sprite = null;
        }

    }
}
