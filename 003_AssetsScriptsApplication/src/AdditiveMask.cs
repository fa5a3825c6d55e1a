/*
 * Routes each rendered camera frame through the assigned material's shader.
 */
using UnityEngine;

public class AdditiveMask : MonoBehaviour {

	public Material mat;

	void OnRenderImage(RenderTexture src, RenderTexture dst)
	{
		Graphics.Blit(src, dst, mat);
	}
}
