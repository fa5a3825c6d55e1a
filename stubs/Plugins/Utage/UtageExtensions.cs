// Stand-in for Utage's extension methods (UtageExtensions) that the game calls.
using UnityEngine.UI;

namespace UtageExtensions
{
    public static class UtageExtensionMethods
    {
        /// <summary>Sets the alpha of the graphic's colour, keeping its other channels.</summary>
        public static void SetAlpha(this Graphic graphic, float alpha)
        {
            var color = graphic.color;
            color.a = alpha;
            graphic.color = color;
        }
    }
}
