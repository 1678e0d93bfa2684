using UnityEngine;

/// <summary>
/// Radial blur whose strength rises while the camera moves fast.
/// </summary>
[ExecuteInEditMode]
[ImageEffectTransformsToLDR]
[RequireComponent(typeof (Camera))]
[AddComponentMenu("Image Effects/RadialBlurFilter")]
public class RadialBlurScript : MonoBehaviour
{

	public Shader blurShader;
	private Material blurMaterial;
	public float SampleDist = 1f;
	public float SampleStrength = 2.2f;
	private Camera MCamCo;
	public bool DO;

	private Material CheckMaterial (Shader shader, Material material)
	{
		// Builds the material on first use and again whenever the shader changes, destroying the
		// old one. DontSave keeps it out of saved scenes, so it is destroyed by hand.
		if (material == null || material.shader != shader) {
			if (material)
				DestroyImmediate (material);
			material = new Material (shader);
			material.hideFlags = HideFlags.DontSave;
		}
		return material;
	}

	void OnDisable ()
	{
		if (blurMaterial)
			DestroyImmediate (blurMaterial);
	}

	// Use this for initialization
	void Start ()
	{
		MCamCo = GetComponent <Camera> ();
	}

	void Update ()
	{
		// A camera speed above 9 units/s on any axis eases strength toward 2.4, otherwise toward
		// 0.1. While DO is false, strength stays where it is.
		if (DO) {
			if (Mathf.Abs (MCamCo.velocity.x) > 9 ||  Mathf.Abs (MCamCo.velocity.y) > 9 || Mathf.Abs (MCamCo.velocity.z) > 9)
				SampleStrength = Mathf.Lerp (SampleStrength, 2.4f, 	Time.deltaTime * 1f);
			else
				SampleStrength = Mathf.Lerp (SampleStrength, 0.1f, 	Time.deltaTime * 3f);
		}
	}

	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{


		blurMaterial = CheckMaterial (blurShader, blurMaterial);
		// The source is bound by hand because the Blit below passes null as its input.
		blurMaterial.SetTexture ("_MainTex", source);
		blurMaterial.SetFloat ("_SampleDist", SampleDist);
		blurMaterial.SetFloat ("_SampleStrength", SampleStrength);
		Graphics.Blit (null, destination, blurMaterial);
		source.DiscardContents ();
	}
}
