/*
 * Places tutorial RectTransforms. One overload puts a rect at a single anchor point, with the
 * pivot on that same point. The other copies the placement of another rect and adjusts its size.
 * GetAnchor turns a TextAnchor into normalized coordinates used for both the anchor and the pivot.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Tutorial
{
    /// <summary>
    /// チュートリアルのユーティリティクラス
    /// </summary>
    public static class TutorialUtil
    {
        /// <summary>
        /// レイヤーの名前(Unityのレイヤー設定と同値が必要です)
        /// </summary>
        public const string LayerName = "Tutorial";

        /// <summary>
        /// RectTransformのセット
        /// </summary>
        /// <param name="t">セットされるRectTransform</param>
        /// <param name="pos">anchoredPosition(すでにセットされているanchorに依存する)</param>
        /// <param name="size">sizeDelta</param>
        /// <param name="anc">アンカー</param>
        public static void SetRectTransform(RectTransform t, Vector2 pos, Vector2 size, TextAnchor anc = TextAnchor.MiddleCenter)
        {
            var anchor = GetAnchor(anc);
            // With the pivot and both anchors on the same point, pos is the offset between
            // matching points of the parent and the rect, and sizeDelta is the real size. For
            // example, UpperRight gives (1,1), so pos (-10,-10) puts the rect's top-right corner
            // 10 units inside the parent's top-right corner.
            t.pivot = anchor;
            t.anchorMax = t.anchorMin = anchor;
            t.anchoredPosition = pos;
            t.sizeDelta = size;
        }


        /// <summary>
        /// RectTransformのセット
        /// </summary>
        /// <param name="dest">セットされるRectTransform</param>
        /// <param name="src">セットのもとになるRectTransform</param>
        /// <param name="offset">サイズの補正値</param>
        public static void SetRectTransform(RectTransform dest, RectTransform src, Vector2 offset = default(Vector2))
        {
            dest.anchorMin = src.anchorMin;
            dest.anchorMax = src.anchorMax;
            dest.pivot = src.pivot;
            // The position is copied in world space, so dest lands on top of src even under a
            // different parent. The anchors and pivot are set first, so this position is applied
            // to the copied pivot.
            dest.position = src.position;
            dest.sizeDelta = src.sizeDelta + offset;
        }

        /// <summary>
        /// Unityで使われるアンカーを定義した変数を算出します
        /// </summary>
        /// <param name="anc">TextAnchorで値を渡してください</param>
        /// <returns>算出結果</returns>
        public static Vector2 GetAnchor(TextAnchor anc)
        {
            switch (anc)
            {
                case TextAnchor.UpperLeft:
                    return new Vector2(0, 1);

                case TextAnchor.UpperCenter:
                    return new Vector2(0.5f, 1);

                case TextAnchor.UpperRight:
                    return new Vector2(1, 1);

                case TextAnchor.MiddleLeft:
                    return new Vector2(0, 0.5f);

                case TextAnchor.MiddleRight:
                    return new Vector2(1, 0.5f);

                case TextAnchor.LowerLeft:
                    return new Vector2(0, 0);

                case TextAnchor.LowerCenter:
                    return new Vector2(0.5f, 0);

                case TextAnchor.LowerRight:
                    return new Vector2(1, 0);

                // MiddleCenter, and any other value, falls back to the center (0.5, 0.5).
                default:
                    return new Vector2(0.5f, 0.5f);
            }
        }
    }
}
