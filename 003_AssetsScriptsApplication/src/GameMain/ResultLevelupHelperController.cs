/*
 * Holds serialized UI references for one result helper entry; Initialize takes an OtherUser and
 * assigns nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ResultLevelupHelperController : MonoBehaviour
    {
        [SerializeField]
        Text userName;
        [SerializeField]
        Text lastLoginTime;
        [SerializeField]
        Text subText;
        [SerializeField]
        Button followButton;

        public void Initialize(Dorvatro.OtherUser helper)
        {
        }
    }
}
