/*
 * Passes each part of a MemberProfile to its own display component; the four displays are
 * independent, so any subset of them may be wired in the inspector.
 */
using Assets.Scripts.Application.Menu.Profile;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// Shows a member's profile; a part left unassigned is skipped.
    /// </summary>
    public class MemberProfileDisplay : MonoBehaviour, IMemberProfileDisplay
    {
        [SerializeField]
        private FullnameDisplay nameDisplay;

        [SerializeField]
        private BirthdateDisplay birthdateDisplay;

        [SerializeField]
        private BirthplaceDisplay birthplaceDisplay;

        [SerializeField]
        private ConstellationDisplay constellationDisplay;

        /// <summary>
        /// May be called again with another profile: each assigned display receives the new value,
        /// and the unassigned ones are passed over.
        /// </summary>
        public void SetProfile(MemberProfile value)
        {
            if (nameDisplay != null) { nameDisplay.SetValue(value.MemberName); }
            if (birthdateDisplay != null) { birthdateDisplay.SetBirthday(value.Birthday); }
            if (birthplaceDisplay != null) { birthplaceDisplay.SetBirthplace(value.Birthplace); }
            if (constellationDisplay != null) { constellationDisplay.SetConstellation(value.Constellation); }
        }
    }
}
