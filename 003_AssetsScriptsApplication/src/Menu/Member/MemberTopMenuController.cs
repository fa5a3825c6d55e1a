/*
 * Wires each of the five serialized buttons so that a click asks the member scene manager's
 * singleton to switch to one scene state; the controller itself keeps no state beyond the button
 * references.
 */
using Assets.Scripts.Application.UI;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Member
{
    /// <summary>
    /// The member screen's top menu: its buttons lead to unit editing, the card list, training,
    /// awakening and leaving.
    /// </summary>
    public class MemberTopMenuController : MemberControllerBase
    {
        [SerializeField]
        private UIButton buttonUnitEdit;

        [SerializeField]
        private UIButton buttonCardList;

        [SerializeField]
        private UIButton buttonTraning;

        [SerializeField]
        private UIButton buttonAwakening;

        [SerializeField]
        private UIButton buttonLeaving;

        protected override void OnInitailize()
        {
            // The base initialisation runs before the listeners are added. Every button must be
            // assigned in the inspector, because each listener is added without a null check.
            base.OnInitailize();
            buttonUnitEdit.onClick.AddListener(() => MemberSceneManager.Instance.ChangeState(SceneState.UnitEdit));
            buttonCardList.onClick.AddListener(() => MemberSceneManager.Instance.ChangeState(SceneState.CardList));
            buttonTraning.onClick.AddListener(() => MemberSceneManager.Instance.ChangeState(SceneState.CardTraning));
            buttonAwakening.onClick.AddListener(() => MemberSceneManager.Instance.ChangeState(SceneState.CardAwakening));
            buttonLeaving.onClick.AddListener(() => MemberSceneManager.Instance.ChangeState(SceneState.CardLeaving));
        }
    }
}
