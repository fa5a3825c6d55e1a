/*
 * Places a ground shadow under a menu character. Setup clones the shadow prefab from
 * MenuResourceManager, parents it to the character, and records the starting world position of
 * bone "Body_J". It then hooks the skeleton's UpdateComplete event so UpdateMenuShadow runs after
 * each skeleton update. Each update hides the shadow while the bone is 2.5 units or more above its
 * start or below zero. Otherwise it scales and fades the shadow according to the bone's height.
 */
using Spine.Unity;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;


namespace Assets.Scripts.Application.ChibiCharacter
{
    /// <summary>
    /// メニュー用影コントローラ
    /// </summary>
    public class ChibiCharacterMenuShadowController
    {
        /// <summary>
        /// As t runs from 0 to 1, the scale goes from 0.6 to 1.6 and the alpha from 0.2 to 0.
        /// </summary>
        private const string BoneName = "Body_J";
        private const float UpdateHeight = 2.5f;
        private const float ScaleParam1 = 0.6f;
        private const float ScaleParam2 = 1.6f;
        private const float AlphaParam1 = 0.2f;
        private const float AlphaParam2 = 0f;

		/// <summary>
		/// Captured once during setup from the pose at that moment, and used as the baseline height
		/// from then on.
		/// </summary>
		private Vector3 shadowBoneDefaultPos;
		private GameObject shadowObject;
		private Renderer shadowRenderer;
		private Spine.Bone shadowBone;

        /// <summary>
        /// 影オブジェクトのセットアップ
        /// </summary>
        public void SetupMenuShadow(SkeletonAnimationEx skeletonAnimation, Transform parent)
        {
            if (SingletonBehaviour<MenuResourceManager>.Instance.ChibiCharacterMenuShadowOrg == null)
            {
                Debug.LogError("SetMenuShadow not have bone Body_J");
                return;
            }

            shadowObject = Object.Instantiate(SingletonBehaviour<MenuResourceManager>.Instance.ChibiCharacterMenuShadowOrg);
            shadowBone = skeletonAnimation.skeleton.FindBone(BoneName);
            // Each failure destroys the clone and returns before the update handler is registered,
            // so UpdateMenuShadow never runs with missing fields.
            if (shadowBone == null)
            {
                Debug.LogError("SetMenuShadow not have bone Body_J");
                Object.Destroy(shadowObject);
                return;
            }
            shadowRenderer = shadowObject.GetComponent<MeshRenderer>();
            if (shadowRenderer == null)
            {
                Debug.LogError("SetMenuShadow not have renderer ");
                Object.Destroy(shadowObject);
                return;
            }

            //影オブジェクトを親の子供に追加
            shadowObject.transform.SetParent(parent, false);

            //影のアニメーションパス
            shadowBoneDefaultPos = new Vector3(shadowBone.worldX, shadowBone.worldY);
            //影のレイヤーを設定
            shadowObject.layer = parent.gameObject.gameObject.layer;
            //影を非表示
            shadowRenderer.enabled = false;

            //更新時に影を動かす
            skeletonAnimation.UpdateComplete += (_) =>
            {
                UpdateMenuShadow();
            };
        }

        /// <summary>
        /// 影の更新処理
        /// </summary>
        public void UpdateMenuShadow()
        {
            var height = shadowBone.worldY - shadowBoneDefaultPos.y;
            if (height >= UpdateHeight || shadowBone.worldY < 0)
            {
                shadowRenderer.enabled = false;
            }
            else
            {
                shadowRenderer.enabled = true;

                // t is the bone height divided by the start height plus 2.5. With a start of 1 and
                // a bone at 2, the height difference is 1, so the shadow shows with t ≈ 0.571,
                // scale ≈ 1.17 and alpha ≈ 0.086.
                var t = shadowBone.worldY / (shadowBoneDefaultPos.y + UpdateHeight);
                var value = Mathf.Lerp(ScaleParam1, ScaleParam2, t);
                shadowObject.transform.localScale = new Vector3(value, value, 1f);
                // The shadow follows the bone horizontally but stays at local height zero.
                shadowObject.transform.localPosition = new Vector3(shadowBone.worldX, 0, 0);

                // Reading materials gives this renderer its own material instances, so the alpha
                // change does not touch the shared prefab materials.
                foreach (var material in shadowRenderer.materials)
                {
                    var color = material.color;
                    color.a = Mathf.Lerp(AlphaParam1, AlphaParam2, t);
                    material.color = color;
                }
            }
        }

    }
}
