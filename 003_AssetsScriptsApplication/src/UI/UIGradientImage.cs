/*
 * Rewrites the vertex colours of a UI mesh as a gradient after the Graphic builds it. The mesh is
 * read as a triangle stream into a pooled list, each vertex is recoloured by its position, and the
 * list then replaces the mesh. The angle modes blend toward colorTop along a direction set by
 * angle, starting from the vertex's own colour or from colorBottom. The four-colour modes average
 * a bottom-to-top blend with a left-to-right blend across the mesh bounds, optionally rotated by
 * angle.
 */
using UnityEngine;
using UnityEngine.UI;
using Utage;

namespace Assets.Scripts.Application.UI
{
	//カラーGradationを実行する
	[AddComponentMenu("Brarevel/UI/UIGradientImage")]
	public class UIGradientImage : BaseMeshEffect
	{
		//--------------------------------------------------
		//公開プロパティ
		//--------------------------------------------------
		public enum GradationType
		{
			AngleVertexColor,   //角度グラデーション
			AngleSecondColor,
			FourColor,  //4色グラデーション
			AngleFourColor,
		}

		[SerializeField]
		private GradationType useGradationType = GradationType.AngleVertexColor;

		[SerializeField]
		[RangeAttribute(0, 360)]
		private float angle = 0;

		[SerializeField]
		private Color32 colorTop = Color.white;

		[SerializeField]
		private Color32 colorBottom = Color.white;

		[SerializeField]
		private Color32 colorLeft = Color.white;

		[SerializeField]
		private Color32 colorRight = Color.white;

		public GradationType UseGradtionType
		{
			get { return useGradationType; }
		}

		public override void ModifyMesh(VertexHelper vh)
		{
			//エフェクトが無効な場合
			if (!this.enabled)
			{
				return;
			}

			//頂点ストリームを渡す
			var vertexList = ListPool<UIVertex>.Get();
			vh.GetUIVertexStream(vertexList);

			switch (useGradationType)
			{
				case GradationType.AngleVertexColor:
                case GradationType.AngleSecondColor:
                    //角度で割り出す
                    var vDis = float.MinValue;
					var vMin = float.MaxValue;
					// The direction is (sin, cos) of the angle, so 0 degrees measures height and
					// 90 degrees measures x. Example at 0 degrees: vertices at y -50 and 50 get f
					// of 0 and 1, and a vertex at y 0 gets the halfway colour.
					var vec = new Vector2(Mathf.Sin((float)(Mathf.Deg2Rad * angle)),
						Mathf.Cos((float) (Mathf.Deg2Rad * angle)));

					foreach (var vertex in vertexList)
					{
						var d = vertex.position.x*vec.x + vertex.position.y*vec.y;

						//距離
						vDis = Mathf.Max(d, vDis);
						vMin = Mathf.Min(d, vMin);
					}

					//角度からグラデーションを実行
					if (Mathf.Approximately(vDis, vMin))
					{
						// When every vertex projects to the same value the gradient has no extent,
						// and the mesh is left as built.
						return;
					}

					for (int i = 0, count = vertexList.Count; i < count; i++)
					{
						var vertex = vertexList[i];
						var d = vertex.position.x*vec.x + vertex.position.y*vec.y;
						var f = Mathf.InverseLerp(vMin, vDis, d);
						vertex.color = Color32.Lerp(useGradationType == GradationType.AngleSecondColor ? colorBottom : vertex.color, colorTop, f);
				
						vertexList[i] = vertex;
					}
					break;
				case GradationType.FourColor:
					//4色をLerp
					if (vertexList.Count == 0)
					{
						return;
					}
					// After the loop, maxY holds the smallest y and minY the largest, so the
					// height below is positive. Example with top white, bottom black and left and
					// right red, at the centre vertex: the vertical blend is (0.5, 0.5, 0.5, 1)
					// and the horizontal blend is (1, 0, 0, 1). Their average is (0.75, 0.25,
					// 0.25, 1), stored by truncation as (191, 63, 63, 255).
					var minX = vertexList[0].position.x;
					var maxY = vertexList[0].position.y;
					var maxX = vertexList[0].position.x;
					var minY = vertexList[0].position.y;

					for (int i = 0, count = vertexList.Count; i < count; i++)
					{
						minX = Mathf.Min(minX, vertexList[i].position.x);
						maxX = Mathf.Max(maxX, vertexList[i].position.x);

						maxY = Mathf.Min(maxY, vertexList[i].position.y);
						minY = Mathf.Max(minY, vertexList[i].position.y);
					}

					//距離
					var width = maxX - minX;
					var height = minY - maxY;

					// A mesh with no width or height is left unchanged, which also avoids dividing
					// by zero.
					if (width <= float.Epsilon || height <= float.Epsilon)
					{
						return;
					}

					for (int i = 0, count = vertexList.Count; i < count; i++)
					{
						var vertex = vertexList[i];

						var pos = vertex.position;

						var clX = Color.Lerp(colorBottom, colorTop, (pos.y - maxY)/height);
						var clY = Color.Lerp(colorLeft, colorRight, (pos.x - minX)/width);

						vertex.color.r = (byte)(((clY.r + clX.r) / 2) * 255);
						vertex.color.g = (byte)(((clY.g + clX.g) / 2) * 255);
						vertex.color.b = (byte)(((clY.b + clX.b) / 2) * 255);
						vertex.color.a = (byte)(((clY.a + clX.a) / 2) * 255);

						vertexList[i] = vertex;
					}
					break;
				case GradationType.AngleFourColor:
					//4色を回転させて角度付きでLerp
					var minXDis = float.MaxValue;
					var minYDis = float.MaxValue;
					var maxXDis = float.MinValue;
					var maxYDis = float.MinValue;
					// At angle 0, rotVec is (1, 0), so dX is -x and dY is y.
					var rotVec = new Vector2(Mathf.Cos((float)(Mathf.Deg2Rad * angle)),
						Mathf.Sin((float)(Mathf.Deg2Rad * angle)));

					foreach (var vertex in vertexList)
					{
						var dX = vertex.position.x * -rotVec.x + vertex.position.y * rotVec.y;
						var dY = vertex.position.x * rotVec.y + vertex.position.y * rotVec.x;

						//距離
						minXDis = Mathf.Min(minXDis, dX);
						maxXDis = Mathf.Max(maxXDis, dX);

						minYDis = Mathf.Min(minYDis, dY);
						maxYDis = Mathf.Max(maxYDis, dY);
					}

					//距離
					var vWidth = maxXDis - minXDis;
					var vHeight = maxYDis - minYDis;

					if (vWidth <= float.Epsilon || vHeight <= float.Epsilon)
					{
						return;
					}


					var pos2 = new Vector3();
					for (int i = 0, count = vertexList.Count; i < count; i++)
					{
						var vertex = vertexList[i];

						pos2.x = vertex.position.x * -rotVec.x + vertex.position.y * rotVec.y;
						pos2.y = vertex.position.x * rotVec.y + vertex.position.y * rotVec.x;

						var clX = Color.Lerp(colorBottom, colorTop, (pos2.y - minYDis) / vHeight);
						// The horizontal blend runs from colorRight to colorLeft because dX grows
						// leftward at angle 0, so the left edge still gets colorLeft.
						var clY = Color.Lerp(colorRight, colorLeft, (pos2.x - minXDis) / vWidth);

						vertex.color.r = (byte)(((clY.r + clX.r) / 2) * 255);
						vertex.color.g = (byte)(((clY.g + clX.g) / 2) * 255);
						vertex.color.b = (byte)(((clY.b + clX.b) / 2) * 255);
						vertex.color.a = (byte)(((clY.a + clX.a) / 2) * 255);

						vertexList[i] = vertex;
					}
					break;
			}

			// GetUIVertexStream gave separate vertices for each triangle, so the mesh is rebuilt
			// as a triangle stream rather than updated in place.
			vh.Clear();
			vh.AddUIVertexTriangleStream(vertexList);

			//返却する
			ListPool<UIVertex>.Release(vertexList);
		}
	}
}
