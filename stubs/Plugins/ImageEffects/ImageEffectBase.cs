// Stand-in for Unity's Standard Assets image effect base (UnityStandardAssets.ImageEffects): holds
// the effect's shader and the material made from it. Nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;

        private Material m_Material;

        protected Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material(shader);
                }
                return m_Material;
            }
        }
    }
}
