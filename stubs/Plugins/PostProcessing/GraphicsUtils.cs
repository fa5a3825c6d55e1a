// Stand-in for the post-processing stack's GraphicsUtils: the helper its material factory calls to
// destroy the materials it made.
namespace UnityEngine.PostProcessing
{
    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }
}
