/*
 * Fills one mission icon slot, either from a mission record by looking up its sprite and label
 * term by mission type, or from a bare sprite with the label hidden. Both overloads return false
 * and leave the slot untouched when their input is missing or no resource matches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using Quanonia;
using Assets.Scripts.Application.GameMain;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public class MissionIconController : MonoBehaviour
    {
        #region Field

        [SerializeField]
        private Image image;
        [SerializeField]
        private Text label;

        #endregion Field


        #region Property

        public Image Image { get { return this.image; } }

        public Text Label { get { return this.label; } }

        #endregion Property

        #region Method

        public bool Initialize(Mission mission, MissionIconResources iconResources)
        {
            if (mission == null || iconResources == null)
            {
                return false;
            }

            // Enum.ToObject converts any numeric mission_type, including values with no matching
            // member. Such values just find no resource below.
            MissionType missionType = (MissionType)System.Enum.ToObject(typeof(MissionType), mission.mission_type);
            // The first entry with a matching type is used, and any later duplicates are ignored.
            MissionIconResources.IconResource iconResource =
                iconResources.Resources.FirstOrDefault
                (
                    res => (res.Type == missionType)
                );
            if (iconResource == null)
            {
                return false;
            }

            this.Image.sprite = iconResource.Sprite;
            this.Image.enabled = true;

            string format = I2.Loc.ScriptLocalization.Get(iconResource.LabelTerm);
            // The mission's value fills {0} of the term's template.
            this.Label.text = string.Format(format, mission.mission_value);

            return true;
        }

        public bool Initialize(Sprite sprite)
        {
            // This is Unity's object truthiness, so a destroyed sprite counts as missing as well
            // as a null one.
            if (!sprite)
            {
                return false;
            }

            this.Image.sprite = sprite;
            this.Image.enabled = true;
            this.Label.text = string.Empty;
            this.Label.enabled = false;

            return true;
        }

        #endregion Method
    }
}
