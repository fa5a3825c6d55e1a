/*
 * Shows the member name for one card on the result screen, and hides itself when no card is given.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Quanonia;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Menu.Icon;
namespace Assets.Scripts.Application.GameResult
{
    /// <summary>
    /// メンバーの好感度を操作するコントローラー.
    /// </summary>
    public class MemberIntimacyController : MonoBehaviour
    {
        /// <summary>
        /// キャラ名パネル.
        /// </summary>
        [SerializeField] Text characterName;
        /// <summary>
        /// キャラ情報をセットします.
        /// </summary>
        /// <param name="card">カード情報</param>
        public void InitializeCharacter(Card card)
        {
            // With no card, the whole object is deactivated and nothing else is set.
            if (card == null)
            {
                gameObject.SetActive(false);
                return;
            }
            else
            {
                // The name comes from the member master row for the card's member_id, as last
                // name, a space, then first name.
                var memberMaster = MasterUtil.GetMemberMaster(card.member_id);
                if(characterName == null)
                {
                    // Logs when the Text reference is not assigned in the inspector.
                    Debug.LogError("CharacterName is Missing");
                }
                characterName.text = string.Format("{0} {1}", memberMaster.lastname, memberMaster.firstname);
            }
        }
    }
}
