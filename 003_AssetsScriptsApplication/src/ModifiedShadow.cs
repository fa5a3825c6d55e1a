using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A shadow effect whose subclasses rewrite the graphic's vertex list in ModifyVertices; the list
/// they leave is the new mesh.
/// </summary>
public abstract class ModifiedShadow : Shadow
{
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        var verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        ModifyVertices(verts);
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    public abstract void ModifyVertices(List<UIVertex> verts);
}
