/*
 * Each frame, even in edit mode, copies the assigned transforms' world positions into the mesh's
 * vertices, in array order.
 */
using System.Linq;
using UnityEngine;

[ExecuteInEditMode]
public class CustomImage : MonoBehaviour {

    [SerializeField]
    private MeshFilter mesh;

    [SerializeField]
    private Transform[] verts;

    private void Update () {
        mesh.mesh.vertices = verts.Select(x => x.position).ToArray();
    }
}
