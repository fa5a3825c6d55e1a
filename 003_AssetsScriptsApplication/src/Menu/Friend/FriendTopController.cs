/*
 * Drives a friend menu panel. Initialization hides the panel and wires three buttons to callbacks
 * that StartController supplies later. StartController also sets a greeting badge from stored user
 * data and shows the panel, and EndController hides it again.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using System;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Friend
{
    public class FriendTopController : ControllerBase
    {
        [SerializeField] private UIButton followButton = null;
        [SerializeField] private UIButton searchButton = null;
        [SerializeField] private UIButton blockButton = null;
        [SerializeField] private BadgeController greetingBadge = null;
        private Action followButtonAction = null;
        private Action searchButtonAction = null;
        private Action blockButtonAction = null;

        protected override void OnInitailize()
        {
            base.OnInitailize();
            gameObject.SetActive(false);
            // The listeners read the fields at click time, so callbacks set later by
            // StartController take effect. Before then, a click does nothing.
            followButton.onClick.AddListener(() => { followButtonAction?.Invoke(); });
            searchButton.onClick.AddListener(() => { searchButtonAction?.Invoke(); });
            blockButton.onClick.AddListener(()=> { blockButtonAction?.Invoke(); });

        }

        public void StartController(Action followTrans, Action searchTrans,Action blockTrans)
        {
            followButtonAction = followTrans;
            searchButtonAction = searchTrans;
            blockButtonAction = blockTrans;
            // The badge is set again on each start, so it shows the stored greeting count at that
            // moment.
            greetingBadge.Initialize((int)UserService.StoredData.received_greeting_count, false);
            gameObject.SetActive(true);
        }

        public void EndController()
        {
            gameObject.SetActive(false);
        }
    }
}
