/*
 * Shows only the event banner whose campaign type matches the current one, and switches every
 * banner's arrow between an up and a bottom variant. Both properties change the scene only when
 * the assigned value differs from the stored one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Common
{
    public class MiniEventBannerController : MonoBehaviour
    {
        [Serializable]
        public class Banner
        {
            [SerializeField] private MasterUtil.CampaignType m_type;
            [SerializeField] private GameObject m_target;
            [SerializeField] private GameObject m_arrowBottom;
            [SerializeField] private GameObject m_arrowUp;

            public MasterUtil.CampaignType Type { get { return m_type; } }
            public GameObject Target { get { return m_target; } }
            public GameObject ArrowBottom { get { return m_arrowBottom; } }
            public GameObject ArrowUp { get { return m_arrowUp; } }
        }

        [SerializeField] private List<Banner> m_banners;

        private MasterUtil.CampaignType _campaignType;
        private bool _isArrowUp;

        public List<Banner> Banners { get { return m_banners; } }

        public MasterUtil.CampaignType CampaignType
        {
            set
            {
                // The field starts at the enum's default, so assigning that default first changes
                // nothing and leaves the banners in their scene state.
                if (_campaignType == value) return;
                _campaignType = value;
                foreach (var banner in Banners)
                {
                    // Unity's bool conversion skips targets that are unassigned or destroyed;
                    // banners of any other type are hidden.
                    if (banner.Target)
                    {
                        banner.Target.SetActive(banner.Type == _campaignType);
                    }
                }
            }
            get { return _campaignType; }
        }

        public bool IsArrowUp
        {
            set
            {
                // The field starts false, so setting false first leaves the arrows untouched.
                if (_isArrowUp == value) return;
                _isArrowUp = value;
                foreach (var banner in Banners)
                {
                    if (banner.ArrowBottom)
                    {
                        // When both arrows are assigned, each banner shows exactly one of them.
                        banner.ArrowBottom.SetActive(!_isArrowUp);
                    }

                    if (banner.ArrowUp)
                    {
                        banner.ArrowUp.SetActive(_isArrowUp);
                    }
                }
            }
            get { return _isArrowUp; }
        }
    }
}
