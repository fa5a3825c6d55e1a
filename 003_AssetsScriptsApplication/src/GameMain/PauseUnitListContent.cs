/*
 * MonoBehaviour holding a serialized Text reference; Initialize accepts a Card and leaves the
 * component unchanged.
 */
namespace Assets.Scripts.Application.GameMain
{
    using Dorvatro;
    using UnityEngine;
    using UnityEngine.UI;

    public class PauseUnitListContent : MonoBehaviour
    {
        [SerializeField]
        private Text description;

        public void Initialize(Card card)
        {
        }
    }
}
