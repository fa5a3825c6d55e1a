/*
 * Scrolls a mesh's main texture by adding fixed X and Y offsets to its material every frame.
 */
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    public class UVScroll : MonoBehaviour
    {
        [SerializeField]
        private float scrollX;
        [SerializeField]
        private float scrollY;

        [SerializeField]
        private MeshRenderer targetMesh;

        private Material targetMaterial;

        void Awake() 
        {
            // Reading material gives this renderer its own instance, so other meshes sharing it
            // don't scroll.
            this.targetMaterial = targetMesh.material;
        }

        void Update()
        {
            this.targetMaterial.mainTextureOffset += (Vector2.up * scrollY + Vector2.right * scrollX);
        }
    }
}
