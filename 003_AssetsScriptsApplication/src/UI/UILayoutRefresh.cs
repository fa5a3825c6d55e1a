/*
 * Each time this component is enabled, it flips the assigned layout group's enabled flag twice, so
 * the group ends in the state it started in. It does nothing when no group is assigned.
 */
namespace Assets.Scripts.Application.UI
{
    using UnityEngine;
    using UnityEngine.UI;

    using Object = UnityEngine.Object;

    public class UILayoutRefresh : MonoBehaviour
    {
        public LayoutGroup targetLayoutGroup;

        private void OnEnable()
        {
            if (this.targetLayoutGroup == null)
            {
                return;
            }

            // 강제로 값 재계산할 수 있게 컴포넌트를 껐다 켠다.
            if (this.targetLayoutGroup.enabled)
            {
                this.targetLayoutGroup.enabled = false;
                this.targetLayoutGroup.enabled = true;
            }
            else
            {
                // A disabled group is switched on and then off, so it stays disabled afterwards.
                this.targetLayoutGroup.enabled = true;
                this.targetLayoutGroup.enabled = false;
            }
        }
    }
}
