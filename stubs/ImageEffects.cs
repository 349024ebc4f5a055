// Stand-in for the standard assets' ImageEffects helper: gives the material the angle, centre and
// radius that it is called with, then blits through it. The distortion itself is the renderer's.
using UnityEngine;

public static class ImageEffects {
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		material.values["_Angle"] = angle;
		material.values["_Center"] = center;
		material.values["_Radius"] = radius;
		Graphics.Blit(source, destination, material);
	}
}
