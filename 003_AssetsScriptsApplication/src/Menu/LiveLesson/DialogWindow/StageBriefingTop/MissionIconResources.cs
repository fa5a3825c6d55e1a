/*
 * A ScriptableObject asset that maps each mission type to an icon sprite and a localization term.
 * MissionIconController searches its list and uses the first entry with a matching type.
 */
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using Assets.Scripts.Application.GameMain;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public class MissionIconResources : ScriptableObject
    {
        #region Inner

        [System.Serializable]
        public class IconResource
        {
            [SerializeField]
            private MissionType type;
            [SerializeField]
            private Sprite sprite;
            /// <summary>
            /// TermsPopup lets the term be picked from the I2 term list in the inspector. The term
            /// should be a format string with {0} for the mission value.
            /// </summary>
            [SerializeField, TermsPopup]
            private string labelTerm;

            public MissionType Type { get { return this.type; } }

            public Sprite Sprite { get { return this.sprite; } }

            public string LabelTerm { get { return this.labelTerm; } }
        }

        #endregion Inner


        #region Field

        /// <summary>
        /// Ordered list of entries. For duplicate types, the earliest entry takes effect.
        /// </summary>
        [SerializeField]
        private List<IconResource> resources;

        #endregion Field


        #region Property

        public List<IconResource> Resources { get { return this.resources; } }

        #endregion Property
    }
}
