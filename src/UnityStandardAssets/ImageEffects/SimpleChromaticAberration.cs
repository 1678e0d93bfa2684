/*
 * Camera post-process that redraws each frame through a material built from shader, passing
 * GradThresh and ColorThreshold to the shader every frame. The material is cached while its shader
 * matches and destroyed on disable.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [ExecuteInEditMode]
    [ImageEffectTransformsToLDR]
    [RequireComponent(typeof(Camera))]
    [AddComponentMenu("Image Effects/Camera/Simple Chromatic Aberration")]
    public class SimpleChromaticAberration : MonoBehaviour {
        public float GradThresh;
         public float ColorThreshold;
        public Shader shader;
        private Material material;
        
        /// <summary>
        /// Returns the cached material if it already uses this shader; otherwise it creates a new
        /// one flagged DontSave.
        /// </summary>
        private Material CheckMaterial(Shader shader, Material material) {
            if (material != null && material.shader == shader)
                return material;

            material = new Material(shader);
            material.hideFlags = HideFlags.DontSave;
            return material;
        }

        /// <summary>
        /// Destroys the DontSave material, since nothing else will free it.
        /// </summary>
        void OnDisable() {
            if (material)
                DestroyImmediate(material);
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination) {
            material = CheckMaterial(shader, material);
            material.SetFloat("_GradThresh", GradThresh);
            material.SetFloat("_ColorThreshold", ColorThreshold);
            Graphics.Blit(source, destination, material);

            source.DiscardContents();
            // Discards the source entirely, but only the depth of the destination.
            destination.DiscardContents(false, true);
        }
    }
}
