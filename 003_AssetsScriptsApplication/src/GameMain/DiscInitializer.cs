/*
 * Component that only holds inspector-assigned references to a DiscController, a middle-layer
 * GameObject and UI RectTransforms.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    public class DiscInitializer : MonoBehaviour
    {
        [SerializeField]
        DiscController discController;

        [SerializeField]
        GameObject midLayer;

        [SerializeField]
        RectTransform[] uiTransform;

        private void Start()
        {
        }
    }
}
