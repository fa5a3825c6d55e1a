/*
 * Plays a skill cut-in. PlayAnimation stores the skill and the completion callback, and may start
 * the user's stage chibi on "SkillStart". It then plays the cut-in sound and either finishes at
 * once, or fills in the portrait, icon and name, plays the "Skill" clip and plays a card voice.
 * PopChibiCharacter moves the chibi under the local pivot, and OnEndAnimation releases the
 * thumbnail, returns the chibi to its saved stage parent and invokes the callback. The fields
 * carry state between these calls, so each run overwrites the last.
 */
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using Quanonia;
using Dorvatro;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ChibiCharacter;

namespace Assets.Scripts.Application.GameMain {
    public class SkillAnimationController : MonoBehaviour {
        [SerializeField] Animation anim;
        [SerializeField] Image[] bg;
        [SerializeField] RawImage chara;
        [SerializeField] Image skillIcon;
        [SerializeField] Text skillName;
        [SerializeField] Transform chibiCharacterPivot;
        /// <summary>
        /// Holds the stage parent saved in PlayAnimation, so OnEndAnimation can put the chibi back
        /// there.
        /// </summary>
        Transform chibiCharacterStageRoot;

        Action onComplete;
        ActiveSkill skill;
        ChibiCharacterController targetCharacter;
        MenuResourceManager.TextureResource resource;

        public void PlayAnimation(ActiveSkill skill, Action onComplete, SkillCellBehaviour behaviour = null) {
            this.onComplete = onComplete;
            this.skill = skill;

            // A null behaviour or a guest skill leaves targetCharacter as an earlier run left it,
            // so no new chibi is picked up.
            if ((behaviour != null) && behaviour.IsGuestSkill == false) {
                targetCharacter = GameMainManager.GetInstance().SpineStageController.GetChibiCharcterByCard(behaviour.UserCard);
                if (targetCharacter != null) {
                    chibiCharacterStageRoot = targetCharacter.transform.parent;
                    targetCharacter.StartSequence("SkillStart");
                }
            }

            SpotLightRoutine(behaviour);
        }

        void SpotLightRoutine(SkillCellBehaviour behaviour = null) {
            GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.SKILL_CUTIN);

            // Guest skills skip the cut-in: the sound still plays, then the callback runs
            // immediately.
            if ((behaviour != null) && behaviour.IsGuestSkill) {
                onComplete();
                return;
            }

            /* アクティブスキルのidから、そのスキルを保持するカードを探す */
            var card = UnitService.UnitCardList(UserService.GetActiveUnit()).FirstOrDefault(arg => {
                // Skips null slots in the active unit and takes the first card whose active skill
                // id equals this skill's id.
                return (arg != null) && (MasterUtil.GetCardPropertyFromCard(arg).active_skill_id == skill.id);
            });

            if (card != null) {
                /* スキルの持ち主が見つかったので、各種初期化の後アニメーションを再生する */
                InitializeImages(card, behaviour);
                anim.Play("Skill");

                // D5 pads the card id to five digits, so card_id 123 gives "CARD7200123001".
                var voice = string.Format("CARD72{0:D5}001", card.card_id);
                Sound.Instance.PlayVoice(voice);

            } else {
                /* スキルの持ち主が見つからないときは、何も起こっていないように見せて終了する */
                onComplete();
            }
        }

        void InitializeImages(Dorvatro.Card card, SkillCellBehaviour behaviour) {
            // The thumbnail is held until OnEndAnimation releases it by file name, so that call
            // needs this method to have run first.
            resource = MenuResourceManager.Instance.ThumbnailTexResDicManager
                .GetThumbnailTextureResource(MasterUtil.GetCardFileName(CardSize.Thumbnail, card));
            chara.texture = resource.Texture;
            skillIcon.sprite = GameMainManager.GetInstance().ResourceManager.GetSkillSprite(behaviour);
            skillName.text = skill.name;
        }

        public void OnEndAnimation() {
            MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(resource.FileName);
            if (targetCharacter != null) {
                // After reparenting, scale, position and rotation are reset so the chibi sits at
                // its stage parent's origin, and it takes that parent's layer again.
                targetCharacter.transform.SetParent(chibiCharacterStageRoot);
                targetCharacter.ToggleLayerToSkill(false);
                targetCharacter.transform.localScale = Vector3.one;
                targetCharacter.transform.localPosition = Vector3.zero;
                targetCharacter.transform.localRotation = Quaternion.identity;
                targetCharacter.gameObject.layer = chibiCharacterStageRoot.gameObject.layer;
                targetCharacter.StartSequence("SkillEnd");
            }

            onComplete();
        }

        public void PopChibiCharacter() {
            // Needs targetCharacter set by PlayAnimation. The chibi is zeroed under the pivot and
            // given the pivot's layer before "Skill01" starts.
            targetCharacter.transform.SetParent(chibiCharacterPivot);
            targetCharacter.transform.localScale = Vector3.one;
            targetCharacter.transform.localPosition = Vector3.zero;
            targetCharacter.transform.localRotation = Quaternion.identity;
            targetCharacter.ToggleLayerToSkill(true);
            targetCharacter.gameObject.layer = chibiCharacterPivot.gameObject.layer;
            targetCharacter.StartSequence("Skill01");
        }
    }

}
