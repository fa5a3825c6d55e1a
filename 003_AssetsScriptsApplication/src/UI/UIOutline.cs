/*
 * Draws a text outline by stamping CopyCount offset copies of a Text component's glyph mesh around
 * the original, and can tint those copies with a gradient toward GradtionColor. ModifyMesh pulls
 * the vertex stream, hands it to ModifyVerticesSub and writes the grown stream back.
 * ModifyVerticesSub first sets up a centre and min/max sentinels for each gradient region: one per
 * glyph in Char mode, or one for the whole text in Text mode. It then runs the copy passes through
 * the inherited ApplyShadow or through ApplyShadowEX, which widens each region's min/max range as
 * it places copies. The range is only final once every copy is placed, so the tint is applied in a
 * separate last pass.
 */
using System;
using System.Collections.Generic;
using Utage;
using UnityEngine.UI;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
    /// <summary>
    /// パカポタ専用(UI用アウトライン) 
    /// UnityEngineのデフォルトのものをベースにグラデーション処理をいれただけのもの
    /// </summary>
    [AddComponentMenu("Brarevel/UI/UIOutline")]
    public class UIOutline : Outline
    {
        public enum GradationType
        {
            /// <summary>
            /// No gradient: copies are drawn with the plain effect colour through the inherited
            /// ApplyShadow.
            /// </summary>
            None,
            /// <summary>
            /// 文字単位でグラデーションをかける
            /// </summary>
            Char,
            /// <summary>
            /// テキスト単位でグラデーションをかける
            /// </summary>
            Text
        }

        /// <summary>
        /// グラデーションのタイプ設定
        /// </summary>
        public GradationType UseGradaitonType = GradationType.None;

        /// <summary>
        /// グラデーションのアルファを使うか
        /// </summary>
        public bool UseGradtionAlpha = false;

        /// <summary>
        /// ※グラデーションのアルファを使う場合は０にしてください
        /// </summary>
        public Color32 GradtionColor;

        /// <summary>
        /// グラデーション始点角度(度)
        /// 上を0度とし、右回りで360度まで
        /// </summary>
        [Range(0, 360.0f)] public float Angle;

        /// <summary>
        /// 複製数(どんどん広げていくのか)
        /// </summary>
        public int CopyCount = 4;

        /// <summary>
        /// 全頂点数
        /// </summary>
        private const int VertCoount = 6;

        /// <summary>
        /// UIOutlineが適用される時の処理
        /// </summary>
        /// <param name="vh"></param>
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            // The working list is borrowed from a pool and released once the rebuilt stream has
            // been written back.
            var verts = ListPool<UIVertex>.Get();
            // The stream is a flat triangle list, so each glyph quad occupies six consecutive
            // entries; the Char-mode indexing below relies on that.
            vh.GetUIVertexStream(verts);
            ModifyVerticesSub(verts);

            // The helper is cleared and refilled from the grown list, which now holds the copies
            // followed by the original glyphs.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
            ListPool<UIVertex>.Release(verts);
        }

        /// <summary>
        /// ModifyMesh内の処理
        /// </summary>
        /// <param name="verts">頂点バッファ</param>
        private void ModifyVerticesSub(List<UIVertex> verts)
        {
            //UIコンポーネントを取る
            var text = GetComponent<Text>();
            // Without a Text component the list is left untouched, so the mesh is rebuilt
            // unchanged.
            if (text == null)
            {
                Debug.LogWarning("UIOutline: Missing Text component");
                return;
            }

            //グラデーション角度ベクトル(demand)
            var angleVector = new Vector2(Mathf.Sin(Mathf.Deg2Rad * Angle), Mathf.Cos(Mathf.Deg2Rad * Angle));

            //グラデーションを適用している部分の文頭の座標
            var centerPosList = new List<Vector3>();
            //座標の始点（通常は0）
            var maxList = new List<float>();
            //座標の終点（通常は文字サイズ）
            var minList = new List<float>();

            //現在のテキストを\nで区切る
            var lines = text.text.Split('\n');
            //グラデーションの取り方次第で処理を分ける
            switch (UseGradaitonType)
            {
                // One centre per glyph is taken as the midpoint of the vertices at offsets 2 and 5
                // of its six-vertex block. Each glyph also gets a sentinel min/max pair for
                // ApplyShadowEX to narrow.
                case GradationType.Char:
                    {
                        var textCount = 0;                          //文字数カウント用
                        for (int i = 0; i < lines.Length; ++i)      //行数文回る
                        {
                            //文字単位でのグラデーションだから、一文字回して情報を入れ込む
                            for (int j = 0; j < text.text.Length; ++j)
                            {
                                // For example, glyph 3 starts at entry 18 and uses entries 20 and
                                // 23.
                                var tempCount = textCount * VertCoount;
                                // Glyph indices whose block lies past the end of the stream are
                                // skipped, so no centre is added for them.
                                if (tempCount + 3 > ((verts.Count) - 1))
                                {
                                    continue;
                                }

                                var LB = verts[tempCount + 2];      //左下
                                var RT = verts[tempCount + 5];      //右上

                                var dummyPos = LB.position + RT.position;   //文字の対角線上にある2点のVectorを足して、
                                dummyPos /= 2;                              //それを2で割る
                                centerPosList.Add(dummyPos);

                                // The sentinels are inverted (max starts at MinValue, min at
                                // MaxValue) so the first projected vertex replaces both.
                                maxList.Add(float.MinValue);
                                minList.Add(float.MaxValue);

                                ++textCount;
                            }
                            ++textCount;
                        }
                        break;
                    }

                // Text mode uses a single region with its centre at the origin. ApplyShadowEX
                // projects raw positions onto the angle vector and fills in the real min/max.
                case GradationType.Text:
                    {
                        //テキスデータ単位でのグラデーションなので、情報を適当に入れておく（後から上書き処理を行うので）
                        maxList.Add(float.MinValue);
                        minList.Add(float.MaxValue);
                        centerPosList.Add(Vector3.zero);
                        break;
                    }
            }

            //複製数分回す（じわじわ間を開けていく感じ）
            var start = 0;
            // vcount is the original vertex count and fixes the block size used by the gradient
            // pass.
            var end = verts.Count;
            var vcount = verts.Count;
            for (int i = 0; i < CopyCount; ++i)
            {
                // The copies are spread evenly round a circle. With CopyCount 4 the offsets are
                // (0, y), (x, 0), (0, -y) and (-x, ~0), scaled by effectDistance.
                var poxVal = 2 * Mathf.PI * i / CopyCount;
                var posX = Mathf.Sin(poxVal) * effectDistance.x;
                var posY = Mathf.Cos(poxVal) * effectDistance.y;
                switch (UseGradaitonType)
                {
                    case GradationType.None:
                        ApplyShadow(verts, effectColor, start, end, posX, posY);
                        break;
                    case GradationType.Char:
                    case GradationType.Text:
                        ApplyShadowEX(verts, effectColor, start, end, posX, posY, angleVector, centerPosList, maxList, minList);
                        break;
                }

                // Each pass appends an untouched copy of the range it processed, so the next pass
                // works on that fresh copy. After all passes the list holds CopyCount shifted
                // blocks followed by the original glyphs, which are drawn last.
                start = end;
                end = verts.Count;
            }

            //グラデーションをかける場合
            if (UseGradaitonType != GradationType.None)
            {
                // Only the CopyCount shifted blocks are tinted; the final block, the visible text,
                // keeps its colour.
                for (int j = 0; j < CopyCount; ++j)
                {
                    for (int i = 0; i < vcount; ++i)
                    {
                        var input = verts[i + (j * vcount)];

                        //グラデーション始点ベクトルと注目部分の頂点ベクトルの内積に対して、グラデーションをかける起点としている座標との差を足して、
                        //それを正規化した値を元にグラデーションを作っている（差しかなくて、計算間違ってたら許して）
                        var num = UseGradaitonType == GradationType.Char ? i / VertCoount : 0;
                        // The projection matches the one ApplyShadowEX fed into min/max, so it
                        // falls inside that range. t is 0 at the end the angle vector points away
                        // from and 1 at the end it points toward.
                        var InnerVal = (input.position.x - centerPosList[num].x) * angleVector.x + (input.position.y - centerPosList[num].y) * angleVector.y;
                        var t = Mathf.InverseLerp(minList[num], maxList[num], InnerVal);
                        // The colour blends from the effect colour at t = 0 to GradtionColor at t
                        // = 1, alpha included.
                        input.color = Color32.Lerp(input.color, GradtionColor, t);

                        verts[i + j * vcount] = input;
                    }
                }
            }
        }

        /// <summary>
        ///　グラデーションを追加処理した版のApplyShadow
        /// </summary>
        /// <param name="verts">頂点バッファ</param>
        /// <param name="color">OutLine用の色(カラーコードではなく、Color自体 / .NETのColorではなくて、UnityEngine.Colorを使う)</param>
        /// <param name="start">処理を行う頂点の開始場所</param>
        /// <param name="end">処理を行う頂点の終端場所</param>
        /// <param name="x">ずらす場所</param>
        /// <param name="y">ずらす場所</param>
        /// <param name="angleVector">グラデーションを作る角度(deg)</param>
        /// <param name="centerPosList">これからグラデーションを作る領域の中心座標※作り口が文の場合or文字の場合</param>
        /// <param name="maxList">現在持っている座標系情報の最大値</param> 
        /// <param name="minList">現在持っている座標系情報の最小値</param>
        private void ApplyShadowEX(List<UIVertex> verts, Color32 color, int start, int end, float x, float y, Vector2 angleVector, List<Vector3> centerPosList, List<float> maxList, List<float> minList)
        {
            // Reserving double the current size avoids repeated growth while the range is
            // appended.
            var vcount = verts.Count * 2;
            if (verts.Capacity < vcount)
                verts.Capacity = vcount;

            for (int i = start; i < end; ++i)
            {
                var vt = verts[i];
                // The unshifted copy goes to the end of the list. The slot at i is then shifted
                // and recoloured to become the outline.
                verts.Add(vt);

                //オリジナルの移動
                var v = vt.position;
                v.x += x;
                v.y += y;
                vt.position = v;

                //複製した方の処理
                var newColor = color;
                // With useGraphicAlpha the outline alpha is scaled by the glyph's alpha; for
                // example, 200 × 128 / 255 gives 100.
                if (useGraphicAlpha)
                    newColor.a = (byte)((newColor.a * verts[i].color.a) / 255);

                //グラデーションを元に色を塗る処理
                var num = UseGradaitonType == GradationType.Char ? (i - start) / VertCoount : 0;

                //グラデーションの始点角度ベクトルとコピー済みの位置ベクトルの内積を取り、
                //内積の値を正規化することでグラデーションさせる
                var InnerVol = (v.x - centerPosList[num].x) * angleVector.x + (v.y - centerPosList[num].y) * angleVector.y;
                // The range is widened with every copy's shifted position, so the gradient spans
                // the whole outline rather than one offset.
                maxList[num] = Mathf.Max(InnerVol, maxList[num]);
                minList[num] = Mathf.Min(InnerVol, minList[num]);

                vt.color = newColor;
                verts[i] = vt;
            }
        }
    }

}
