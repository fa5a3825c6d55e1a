/*
 * Sets MeshAnime's start position in Awake. It takes the target's world position and converts it
 * into the local space of this object's parent.
 */
namespace Effect {
    using UnityEngine;

    public class MeshAnimeStartPosition : MonoBehaviour {
        [SerializeField]
        private Transform targetTransform;

        [SerializeField]
        private MeshAnime meshAnime;

        public MeshAnimeStartPosition() {
        }

        private void Awake() {
            // These bool casts use Unity's existence check, so a destroyed object counts as
            // unassigned.
            if ((bool)(UnityEngine.Object)this.targetTransform) {
                if (!(bool)(UnityEngine.Object)this.meshAnime) {
                    return;
                }

                // This needs this transform to have a parent, or the call throws.
                this.meshAnime.pos_Val = base.transform.parent.InverseTransformPoint(this.targetTransform.position);
            }
        }
    }
}
