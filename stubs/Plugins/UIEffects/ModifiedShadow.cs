// Stand-in for the community uGUI script ModifiedShadow: a Shadow whose subclasses change the
// vertex list (ModifyVertices) instead of the mesh.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModifiedShadow : Shadow
{
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
        var verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        ModifyVertices(verts);
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
    }

    public virtual void ModifyVertices(List<UIVertex> verts)
    {
    }
}
