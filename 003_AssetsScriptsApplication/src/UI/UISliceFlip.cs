/*
 * Mirrors a sliced Image along X, Y or both by rewriting the vertex stream built for it, not by
 * changing the transform. ModifyMesh leaves the mesh alone unless the component is enabled, has a
 * sprite, is Sliced, and the stream has at least 54 vertices. It then samples UVs and the position
 * of vertex 16 from fixed stream indices. Next it walks every vertex, replacing uv0 and moving x
 * or y wherever the index appears in the static tables. The tables and sampled indices are
 * hard-coded stream positions, so changing one without the others breaks the mapping.
 */
using UnityEngine;
using UnityEngine.UI;
using Utage;

namespace Assets.Scripts.Application.UI
{
  //UIをY軸もしくはX軸に対して反転させます・tabとかで使用

  //画像も反転します。
  [RequireComponent(typeof(RectTransform))]
  [RequireComponent(typeof(Image))]
  public class UISliceFlip : BaseMeshEffect
  {
    private RectTransform _rectTransform;
    private Image _image;
    public RectTransform rectTransform { get { return _rectTransform ?? (_rectTransform = GetComponent<RectTransform>()); } }
    public Image image { get { return _image ?? (_image = GetComponent<Image>()); } }

    //頂点番号とその頂点の属性
    const int indexSrcLeftTop = 13;
    const int indexSrcRightTop = 14;
    const int indexSrcLeftBottom = 12;
    const int indexSrcRightBottom = 16;
    /// <summary>
    /// Stream indices read once for their uv0 before the loop rewrites the stream; the src locals
    /// in ModifyMesh show which value each one feeds.
    /// </summary>
    const int indexSrcUvCenterLeftXY = 6;
    const int indexSrcUvCenterRightXY = 10;
    const int indexSrcUvCenterTopXY = 32;
    const int indexSrcUvCenterBottomXY = 34;
    const int indexSrcUvLeftTopX = 0;
    const int indexSrcUvRightTopX = 4;
    const int indexSrcUvLeftTopY = 50;
    const int indexSrcUvLeftBottomY = 52;

    //テーブルに入ってる頂点の数
    const int indexTableVertexCorrespondNum = 54;

    //X軸反転で切り替わる属性
    private static readonly int[] indexTableUvLeftTopX = { 50, 51 };
    /// <summary>
    /// Stream indices whose uv0 is replaced when flipX is set, each table by its matching sampled
    /// UV; the Y and XY tables below work the same way for flipY and for the flag combinations.
    /// </summary>
    private static readonly int[] indexTableUvRightTopX = { 32, 33, 49 };
    private static readonly int[] indexTableUvLeftBottomX = { 44, 45, 52 };
    private static readonly int[] indexTableUvRightBottomX
        = { 26, 27, 34, 43, 48, 53 };

    //Y軸反転で切り替わる属性
    private static readonly int[] indexTableUvLeftTopY = { 0, 5 };
    private static readonly int[] indexTableUvRightTopY = { 4, 18, 23 };
    private static readonly int[] indexTableUvLeftBottomY = { 1, 6, 11 };
    private static readonly int[] indexTableUvRightBottomY
        = { 2, 3, 10, 19, 24, 29 };

    //X/Y軸反転で切り替わる属性
    private static readonly int[] indexTableUvLeftTopXY = { 40 };
    private static readonly int[] indexTableUvRightTopXY = { 22, 36, 41 };
    private static readonly int[] indexTableUvLeftBottomXY = { 38, 39, 46 };
    private static readonly int[] indexTableUvReftBottomXY
        = { 20, 21, 28, 37, 42, 47 };

    //テーブルにおける中央がLeftとRightの位置
    private static readonly int[] indexTablePosCenterLeftX =
        {
          2, 3, 4, 8, 9, 10, 14, 15, 16, 18, 19,
          23, 24, 25, 29, 30, 31, 35
        };

    /// <summary>
    /// When flipXIsOverRange is false only this list is moved, to the mirror of vertex 16's x; when
    /// it is true this list and the left one both collapse onto the rect's horizontal centre.
    /// </summary>
    private static readonly int[] indexTablePosCenterRightX =
        {
          20, 21, 22, 26, 27, 28, 32, 33, 34, 36,
          37, 41, 42, 43, 47, 48, 49, 53
        };

    //テーブルにおける中央がTop/Bottomの位置
    private static readonly int[] indexTablePosCenterTopY =
        {
          7, 8, 9, 12, 16, 17, 25, 26, 27, 30,
          34, 35, 43, 44, 45, 48, 52, 53
        };

    /// <summary>
    /// Same roles as the X lists, applied to y when flipY is set.
    /// </summary>
    private static readonly int[] indexTablePosCenterBottomY =
        {
          1, 2, 3, 6, 10, 11, 19, 20, 21, 24,
          28, 29, 37, 38, 39, 42, 46, 47
        };

    /// <summary>
    /// Read on every mesh rebuild; with both false no vertex changes, though the stream is still
    /// cleared and re-added.
    /// </summary>
    public bool flipX = true;
    public bool flipY = true;

    //mesh変更処理
    public override void ModifyMesh(VertexHelper vh)
    {
      //effectが無効
      if (enabled == false)
      {
        return;
      }

      var sprite = image.sprite;

      if (sprite == null)
      {
        return;
      }

      //imageのタイプがslicedじゃない
      if (image.type != Image.Type.Sliced)
      {
        return;
      }

      var rect = rectTransform.rect;

      //縦横が0以下
      if (rect.width <= 0 || rect.height < 0)
      {
        return;
      }

      var spriteRect = sprite.rect;
      var border = sprite.border;

      // Pooled list filled with the expanded triangle stream, three vertices per triangle, and
      // returned to the pool after the rebuild.
      var verts = ListPool<UIVertex>.Get();
      vh.GetUIVertexStream(verts);

      //もし頂点生成数が指定以下
      if (verts == null ||
          verts.Count < indexTableVertexCorrespondNum)
      {
        // The tables index up to 53, so a shorter stream would go out of range; the mesh is left
        // as the Image built it.
        Debug.LogWarning(
            string.Format("UIVertex are {0} below",
                indexTableVertexCorrespondNum));
        return;
      }

      // Source UVs are copied out first because the loop writes modified vertices back into verts,
      // and a later read could otherwise get an already rewritten value.
      var srcUvLeftTopX = verts[indexSrcLeftTop].uv0;
      var srcUvRightTopX = verts[indexSrcRightTop].uv0;
      var srcUvLeftBottomX = verts[indexSrcLeftBottom].uv0;
      var srcUvRightBottomX = verts[indexSrcRightBottom].uv0;
      
      var srcUvLeftTopY = verts[indexSrcUvLeftTopX].uv0;
      var srcUvLeftBottomY = verts[indexSrcUvRightTopX].uv0;
      var srcUvRightTopY = verts[indexSrcUvLeftTopY].uv0;
      var srcUvRightBottomY = verts[indexSrcUvLeftBottomY].uv0;
      
      var srcUvLeftTopXY = verts[indexSrcUvCenterLeftXY].uv0;
      var srcUvLeftBottomXY = verts[indexSrcUvCenterRightXY].uv0;
      var srcUvRightTopXY = verts[indexSrcUvCenterTopXY].uv0;
      var srcUvRightBottomXY = verts[indexSrcUvCenterBottomXY].uv0;
      
      float srcPosRightBottomX = verts[indexSrcRightBottom].position.x;
      float srcPosRightBottomY = verts[indexSrcRightBottom].position.y;

      bool flipXIsOverRange = false;
      bool flipYIsOverRange = false;

      var pivot = rectTransform.pivot;

      // Twice the rect centre's offset from the pivot, so offset * 0.5 is the centre and offset -
      // x mirrors x across it. Example: pivot.x 0 and width 100 give offsetX 100, centre 50, and x
      // 30 mirrors to 70; pivot 0.5 gives 0.
      var offsetX = -(pivot.x - 0.5f) * rect.width * 2f;
      var offsetY = -(pivot.y - 0.5f) * rect.height * 2f;

      //端のスライスがpivotの中心をこえてないか
      if (flipX)
      {
        // Set when the horizontal span between vertices 12 and 16, doubled, exceeds the width,
        // e.g. span 60 on width 100 gives 120 > 100; the loop then collapses the inner lines to
        // the centre instead of mirroring.
        if (Mathf.Abs(verts[indexSrcLeftBottom].position.x -
                      verts[indexSrcRightBottom].position.x) * 2f >
            rect.width)
        {
          flipXIsOverRange = true;
        }
      }

      if (flipY)
      {
        if (Mathf.Abs(verts[indexSrcLeftTop].position.y -
                      verts[indexSrcRightBottom].position.y) * 2f >
            rect.height)
        {
          flipYIsOverRange = true;
        }
      }

      // Each vertex is checked against the tables with a linear search; a later matching block
      // overwrites uv set by an earlier one.
      for (int i = 0, iMax = verts.Count; i < iMax; i++)
      {
        var vt = verts[i];
        var uv = vt.uv0;

        float posX = vt.position.x;
        float posY = vt.position.y;

        if (flipX)
        {
          if (Contains(i, indexTableUvLeftTopX))
          {
            uv = srcUvLeftTopX;
          }

          if (Contains(i, indexTableUvLeftBottomX))
          {
            uv = srcUvLeftBottomX;
          }

          if (Contains(i, indexTableUvRightTopX))
          {
            uv = srcUvRightTopX;
          }

          if (Contains(i, indexTableUvRightBottomX))
          {
            uv = srcUvRightBottomX;
          }
          
          if (flipXIsOverRange == true)
          {
            if (Contains(i, indexTablePosCenterLeftX) ||
                Contains(i, indexTablePosCenterRightX))
            {
              posX = offsetX * 0.5f;
            }
          }
          else
          {
            if (Contains(i, indexTablePosCenterRightX))
            {
              // offsetX - x places the right inner line at the mirror of vertex 16's x across the
              // rect centre.
              posX = -srcPosRightBottomX;
              posX += offsetX;
            }
          }
        }

        if (flipY)
        {
          //UIを反転させる
          if (Contains(i, indexTableUvLeftTopY))
          {
            uv = srcUvLeftTopX;
          }

          if (Contains(i, indexTableUvLeftBottomY))
          {
            uv = srcUvLeftBottomX;
          }

          if (Contains(i, indexTableUvLeftBottomY))
          {
            uv = srcUvLeftBottomX;
          }

          if (Contains(i, indexTableUvRightBottomY))
          {
            uv = srcUvRightBottomX;
          }

          if (Contains(i, indexTableUvRightTopY))
          {
            uv = srcUvRightTopX;
          }

          if (flipYIsOverRange == true)
          {
            // Same centre collapse and mirroring as the X branch, using y and offsetY.
            if (Contains(i, indexTablePosCenterTopY) ||
                Contains(i, indexTablePosCenterBottomY))
            {
              posY = offsetY * 0.5f;
            }
          }
          else
          {
            if (Contains(i, indexTablePosCenterBottomY))
            {
              posY = -srcPosRightBottomY;
              posY += offsetY;
            }
          }
        }

        //X/Y軸の組み合わせで切り替わる属性
        if (flipX && !flipY)
        {
          // The XY tables take a different sampled UV for each flag combination; with neither flag
          // none of these branches runs.
          if (Contains(i, indexTableUvLeftTopXY))
          {
            uv = srcUvLeftTopY;
          }

          if (Contains(i, indexTableUvLeftBottomXY))
          {
            uv = srcUvLeftTopXY;
          }

          if (Contains(i, indexTableUvRightTopXY))
          {
            uv = srcUvLeftBottomY;
          }

          if (Contains(i, indexTableUvReftBottomXY))
          {
            uv = srcUvLeftBottomXY;
          }
        }
        else if (!flipX && flipY)
        {
          if (Contains(i, indexTableUvLeftTopXY))
          {
            uv = srcUvRightTopY;
          }

          if (Contains(i, indexTableUvLeftBottomXY))
          {
            uv = srcUvRightBottomY;
          }

          if (Contains(i, indexTableUvRightTopXY))
          {
            uv = srcUvRightTopXY;
          }

          if (Contains(i, indexTableUvReftBottomXY))
          {
            uv = srcUvRightBottomXY;
          }
        }
        else if (flipX && flipY)
        {
          if (Contains(i, indexTableUvLeftTopXY))
          {
            uv = srcUvLeftTopX;
          }

          if (Contains(i, indexTableUvLeftBottomXY))
          {
            uv = srcUvLeftBottomX;
          }

          if (Contains(i, indexTableUvRightTopXY))
          {
            uv = srcUvRightTopX;
          }

          if (Contains(i, indexTableUvReftBottomXY))
          {
            uv = srcUvRightBottomX;
          }
        }

        // UIVertex is a struct, so the changed copy must be stored back into the list.
        vt.uv0 = uv;
        vt.position = new Vector2(posX, posY);
        verts[i] = vt;
      }

      // The old mesh is discarded and rebuilt from the stream, three vertices per triangle in
      // order.
      vh.Clear();
      vh.AddUIVertexTriangleStream(verts);

      ListPool<UIVertex>.Release(verts);
    }

    //値の格納配列を検索
    private static bool Contains(int value, int[] array)
    {
      // Linear scan over at most 18 entries; a value not present returns false.
      int num = array.Length;

      for (int i = 0; i < num; i++)
      {
        if (array[i] == value)
        {
          return true;
        }
      }

      return false;
    }
  }
}
