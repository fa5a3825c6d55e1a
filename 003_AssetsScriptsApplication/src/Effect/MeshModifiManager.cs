/*
 * Gives this object a private copy of its mesh. Awake checks for a MeshFilter first, else a
 * SkinnedMeshRenderer. It puts oriMesh back if one is set, clones the mesh unless its name already
 * starts with the EffectInstantiateMesh prefix, assigns the copy and marks it dynamic. OnDestroy
 * destroys the copy only if this component made it.
 */
namespace Effect {
    using UnityEngine;

    public class MeshModifiManager : MonoBehaviour {
        public Mesh oriMesh;
        public Mesh mesh;
        public MeshFilter meshFilter;
        public SkinnedMeshRenderer skinnedMeshRenderer;
        /// <summary>
        /// This is true only when this component made the clone, so OnDestroy never destroys an
        /// asset or an earlier copy.
        /// </summary>
        private bool meshDestroy;

        public MeshModifiManager() {
        }

        private void Awake() {
            this.MeshInitialize();
        }

        private void MeshInitialize() {
            this.meshFilter = base.gameObject.GetComponent<MeshFilter>();
            if (this.meshFilter != null) {
                if (this.oriMesh != null) {
                    this.meshFilter.sharedMesh = this.oriMesh;
                }

                // IndexOf equal to 0 means the prefix is at the start of the name, which marks a
                // copy made earlier, so it is reused rather than cloned again.
                if (this.meshFilter.sharedMesh.name.IndexOf("EffectInstantiateMesh") == 0) {
                    this.mesh = this.meshFilter.sharedMesh;
                } else {
                    this.oriMesh = this.meshFilter.sharedMesh;
                    this.mesh = UnityEngine.Object.Instantiate<Mesh>(this.meshFilter.sharedMesh);
                    // The random value makes copy names differ, while the skinned branch below
                    // adds only the prefix.
                    this.mesh.name = "EffectInstantiateMesh" + UnityEngine.Random.value + this.mesh.name;
                    this.meshDestroy = true;
                }

                this.meshFilter.sharedMesh = this.mesh;
            } else {
                this.skinnedMeshRenderer = base.gameObject.GetComponent<SkinnedMeshRenderer>();
                if (this.skinnedMeshRenderer == null) {
                    // With neither component present, nothing is cloned and mesh stays unset.
                    return;
                }

                if (this.oriMesh != null) {
                    this.skinnedMeshRenderer.sharedMesh = this.oriMesh;
                }

                if (this.skinnedMeshRenderer.sharedMesh.name.IndexOf("EffectInstantiateMesh") == 0) {
                    this.mesh = this.skinnedMeshRenderer.sharedMesh;
                } else {
                    this.oriMesh = this.skinnedMeshRenderer.sharedMesh;
                    this.mesh = UnityEngine.Object.Instantiate<Mesh>(this.skinnedMeshRenderer.sharedMesh);
                    this.mesh.name = "EffectInstantiateMesh" + this.mesh.name;
                    this.meshDestroy = true;
                }

                this.skinnedMeshRenderer.sharedMesh = this.mesh;
            }

            // MarkDynamic tells Unity the mesh buffers will be updated often.
            this.mesh.MarkDynamic();
        }

        private void OnDestroy() {
            if (this.mesh != null && this.meshDestroy) {
                UnityEngine.Object.Destroy(this.mesh);
                this.mesh = null;
            }
        }
    }
}
