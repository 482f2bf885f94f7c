/*
 * Image effect that blends a base fog with the fog zones the player is inside. Each rendered image
 * adds the densities of the active activators to the base density and weights each color by its
 * density. It then clamps the results and passes them, with the camera pose and the noise texture,
 * to the material.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fog : ImageEffectBase {
	
	public Texture perlin;

	public float FogDensity;
	public float BasicFogDensity = 0.9f;
	public Color FogColor = Color.white;
	List<FogActivator> fogActivators = new List<FogActivator>();

	// Use this for initialization
	void Start () {
		// Depth-and-normals mode makes the camera render the depth-normals texture that the shader
		// can sample.
		camera.depthTextureMode = DepthTextureMode.DepthNormals;
	}
	
	public void AddFogActivator(FogActivator fogA){
		fogActivators.Add(fogA);
	}


	void OnRenderImage(RenderTexture source, RenderTexture destination) {
		
		FogDensity = BasicFogDensity;
		int numFogActivated = 0;
		float red = FogColor.r * BasicFogDensity;
		float green = FogColor.g * BasicFogDensity;
		float blue = FogColor.b * BasicFogDensity;

		foreach(FogActivator fogA in fogActivators){
			if(fogA.IsActive){
				FogDensity += fogA.Density;
				red += fogA.FogColor.r * fogA.Density;
				green += fogA.FogColor.g * fogA.Density;
				blue += fogA.FogColor.b * fogA.Density;
				numFogActivated++;
			}			
		}

		// Example: a base of 0.9 white plus one active 0.3 red zone gives density 1.2 and color 1,
		// 0.75, 0.75; the density then clamps to 1.
		if(FogDensity > 0){
			red /= FogDensity;
			green /= FogDensity;
			blue /= FogDensity;
		}
		
		if(FogDensity>1)
			FogDensity = 1;
		if(red > 1 || red < 0)
			red = 1;
		if(green > 1 || green < 0)
			green = 1;
		if(blue > 1 || blue < 0)
			blue = 1;

		Color fogColor = new Color(red, green, blue);



		material.SetTexture ("_txt", perlin);
		material.SetVector ("dir", camera.gameObject.transform.forward);
		material.SetVector ("pos", camera.gameObject.transform.position);
		
		material.SetFloat ("basicFogDensity", BasicFogDensity);
		material.SetFloat ("fogDensity", FogDensity);
		material.SetColor ("fogColor", fogColor);
			
		Graphics.Blit (source, destination, material);
	}
}
