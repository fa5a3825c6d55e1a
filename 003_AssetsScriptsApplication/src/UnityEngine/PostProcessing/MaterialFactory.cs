/*
 * Creates one material per shader name on its first request, returns that cached material on later
 * requests, and destroys all cached materials on Dispose.
 */
using System.Collections.Generic;
using UnityEngine.PostProcessing;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : System.IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;

            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);

                // When Shader.Find returns null, an ArgumentException is thrown and nothing is
                // cached for that name.
                if (shader == null)
                    throw new System.ArgumentException(string.Format("Shader not found ({0})", shaderName));

                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };

                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            var enm = m_Materials.GetEnumerator();
            while (enm.MoveNext())
            {
                var entry = enm.Current;
                var material = entry.Value;
                GraphicsUtils.Destroy(material);
            }

            // Clearing lets a later Get build fresh materials instead of returning destroyed ones.
            m_Materials.Clear();
        }
    }
}
