/*
 * Extends the card thumbnail with a bottom strip that shows one of four parts at a time: name,
 * skill level, element score or boost value. OnCreate initializes the parts, lists them in
 * BottomPartsMode order and registers one state per mode whose handlers show and hide that part,
 * starting in Name mode. ChangeExtraMode or ChangeBottomParts switches the active part, and each
 * time card data is set only the active part refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

using Rect = UnityEngine.Rect;


namespace Assets.Scripts.Application.Menu.Icon
{
    public class CardThumbnailCardController : CardThumbnailBaseController
    {
        /// <summary>
        /// Placeholder shown when a part has no value, for example when the property data is null.
        /// </summary>
        private const string TextNothing = "----";

        [SerializeField]
        private NameParts partsName;
        [SerializeField]
        public SkillParts partsSkill;
        [SerializeField]
        public ElementtParts partsElement;
        [SerializeField]
        public BoostParts partsBoost;

        public enum BottomPartsMode {
            Name,
            Skill,
            Element,
            Boost,
        }
        Util.StateMachine stateMachineBottomParts;
        /// <summary>
        /// OnSetCardData indexes this list by state id, so the Add order in OnCreate must match the
        /// BottomPartsMode values.
        /// </summary>
        List<PartsBase> BottomPartsList = new List<PartsBase>();


        public override void OnCreate()
        {
            partsName.Initialize(this);
            partsSkill.Initialize(this);
            partsElement.Initialize(this);
            partsBoost.Initialize(this);


            BottomPartsList.Add(partsName);
            BottomPartsList.Add(partsSkill);
            BottomPartsList.Add(partsElement);
            BottomPartsList.Add(partsBoost);

            stateMachineBottomParts = new Util.StateMachine();
            // No handler is passed in the first slot. The two lambdas show the part when its state
            // is entered and hide it when the state is left.
            stateMachineBottomParts.Register((int)BottomPartsMode.Name, null, (b, c) => partsName.SetEnable(true), (c, n) => partsName.SetEnable(false));
            stateMachineBottomParts.Register((int)BottomPartsMode.Skill, null, (b, c) => partsSkill.SetEnable(true), (c, n) => partsSkill.SetEnable(false));
            stateMachineBottomParts.Register((int)BottomPartsMode.Element, null, (b, c) => partsElement.SetEnable(true), (c, n) => partsElement.SetEnable(false));
            stateMachineBottomParts.Register((int)BottomPartsMode.Boost, null, (b, c) => partsBoost.SetEnable(true), (c, n) => partsBoost.SetEnable(false));

            // Name is the initial mode, and Update applies the pending state.
            stateMachineBottomParts.SetNext((int)BottomPartsMode.Name);
            stateMachineBottomParts.Update();
        }



        /// <summary>
        /// Casts the int straight to BottomPartsMode. A value outside 0 to 3 goes to the state
        /// machine unchecked.
        /// </summary>
        public override void ChangeExtraMode(int mode)
        {
            ChangeBottomParts((BottomPartsMode)mode);
        }
        public void ChangeBottomParts(BottomPartsMode mode)
        {
            stateMachineBottomParts.SetNext((int)mode);
            stateMachineBottomParts.Update();
        }

        /// <summary>
        /// Exits the state machine on destruction so the active part's hide handler runs.
        /// </summary>
        void OnDestroy()
        {
            if (stateMachineBottomParts != null) {
                stateMachineBottomParts.Exit();
                stateMachineBottomParts = null;
            }
        }

        protected override void SetupThumbnall()
        {
            base.SetupThumbnall();
        }

		public override void OnSetCardData()
		{
            // Refreshes only the visible part. The others refresh when they are switched to,
            // because SetEnable(true) calls Update when a card is set.
            BottomPartsList[stateMachineBottomParts.StateID].Update();
        }

        public override void OnTexutreShooting()
        {
            base.OnTexutreShooting();
        }

        /// <summary>
        /// Unlike the base class, this assumes rextExtensionArea is assigned.
        /// </summary>
        public override void SetExtensionButtonArea(Vector2 sizeDelta)
        {
            rextExtensionArea.gameObject.SetActive(true);
            rextExtensionArea.sizeDelta = sizeDelta;
        }



        #region others
        [System.Serializable]
        public class NameParts : PartsBase
        {
            [SerializeField]
            private I2.Loc.Localize locName;

            public override void Update()
            {
                base.Update();
                // Keeps the previous term when the master card yields no term.
                var term = MasterUtil.GetCardNameTerm(parent.MasterCard);
                if (!string.IsNullOrEmpty(term))
                    locName.Term = term;
            }
        }

        [System.Serializable]
        public class SkillParts : PartsBase
        {
            public Image imgIcon  = null;

            /// <summary>
            /// Shows the current level over the number of active skills. For example, level 3 with
            /// 5 skills gives "Lv.3/5".
            /// </summary>
            private const string textFormat = "Lv.{0}/{1}";
            public override void SetEnable(bool isEnable)
            {
                imgIcon.gameObject.SetActive(isEnable);
                base.SetEnable(isEnable);
            }
            public override void Update()
            {
                base.Update();
                // The maximum level is the number of active skills in the property data. It is
                // zero when there is no property, which shows the placeholder and hides the icon.
                var maxLevel = 0;
                if (parent.MasterPropety != null)
                {
                    maxLevel = MasterUtil.GetCardActiveSkillList(this.parent.MasterPropety).Count;
                }
                if (maxLevel > 0)
                {
                    Text.text = string.Format(textFormat, parent.UserCard.active_skill_level, maxLevel);
                    imgIcon.sprite = MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(
                        MasterUtil.GetSkillSpriteName(parent.MasterPropety, parent.UserCard.active_skill_level));
                    Text.gameObject.SetActive(true);
                    imgIcon.gameObject.SetActive(true);
                }
                else {
                    Text.text = TextNothing;
                    Text.gameObject.SetActive(true);
                    imgIcon.gameObject.SetActive(false);
                }

            }
        }

        [System.Serializable]
        public class ElementtParts : PartsBase
        {
            public Image imgIcon = null;
            public override void SetEnable(bool isEnable)
            {
                imgIcon.gameObject.SetActive(isEnable);
                base.SetEnable(isEnable);
            }
            public override void Update()
            {
                base.Update();
                
                // The sprite is assigned before the null check. The icon becomes visible only when
                // property data exists, and the card's score is then shown as text.
                imgIcon.sprite = MenuResourceManager.Instance.GetSpriteFromCommonPuzzleTexture(
                    MasterUtil.GetSkillAttributeIconFileName(parent.MasterPropety));
                if (parent.MasterPropety != null)
                {
                    Text.text =
                        MasterUtil.GetScoreFromUserCard(parent.UserCard).ToString();
                    imgIcon.gameObject.SetActive(true);
                    Text.gameObject.SetActive(true);
                }
                else
                {
                    Text.text = string.Format(TextNothing);
                    imgIcon.gameObject.SetActive(false);
                    Text.gameObject.SetActive(true);
                }
            }
        }

        [System.Serializable]
        public class BoostParts : PartsBase
        {
            /// <summary>
            /// For example, a boost value of 15 shows "+15%".
            /// </summary>
            private const string textFormat = "+{0}%";
            public override void Update()
            {
                base.Update();
                // 布陣ブースト値
                if (parent.MasterPropety != null)
                {
                    Text.text = string.Format(textFormat, MasterUtil.GetCurrentBoostValueByCardId(parent.MasterCard.id));
                    Text.gameObject.SetActive(true);
                }else{
                    Text.text = string.Format(TextNothing);
                    Text.gameObject.SetActive(true);
                }
            }
        }
        #endregion // others
    }
}
