/*
 * Recolors a UI graphic's vertices in two flat bands, giving vertices above the midpoint of its
 * vertical extent topColor and the rest underColor. The VertexHelper override reads the triangle
 * stream, finds the highest and lowest vertex, recolors each vertex and writes the stream back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class TextGradation : BaseMeshEffect
{
    public Color topColor = Color.white;
    public Color underColor = Color.black;

    #region implemented abstract members of BaseMeshEffect
    public override void ModifyMesh(Mesh mesh)
    {
        if (!IsActive())
            return;

        var list = mesh.vertices.ToList();
        for (int i = 0; i < list.Count; i++)
        {
            var v = list[i];
            list[i] = v;
        }
    }
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        var vertexList = new List<UIVertex>();
        var results = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        // An empty stream has nothing to color, and returning here keeps the vertexList[0] reads
        // below in range.
        if (vertexList.Count == 0)
            return;

        var topPos = vertexList[0].position;
        var underPos = vertexList[0].position;

        foreach (var v in vertexList)
        {
            if (topPos.y < v.position.y)
                topPos = v.position;
            else if (underPos.y > v.position.y)
                underPos = v.position;
        }

        // If the top is at y=10 and the bottom at y=-10, the center is 0, and a vertex exactly at
        // y=0 gets underColor because the comparison is strict.
        float centerPos = (topPos.y + underPos.y) / 2;

        for (int i = 0; i < vertexList.Count; i++)
        {
            var uiVertex = vertexList[i];
            if (uiVertex.position.y > centerPos)
                uiVertex.color = topColor;
            else
                uiVertex.color = underColor;
            results.Add(uiVertex);
        }

        // Clearing first stops the recolored triangles from being added on top of the original
        // ones.
        vh.Clear();
        vh.AddUIVertexTriangleStream(results);
    }
    #endregion
}
