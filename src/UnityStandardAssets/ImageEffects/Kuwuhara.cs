/*
 * Camera post-process that redraws each frame through a material built from shader, passing Radius
 * as _Radius. The material is created on demand, reused while its shader matches, and destroyed on
 * disable.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [ExecuteInEditMode]
    [ImageEffectTransformsToLDR]
    [RequireComponent(typeof(Camera))]
    [AddComponentMenu("Image Effects/Camera/Kuwuhara")]
    public class Kuwuhara : MonoBehaviour {
        public Shader shader;
        private Material material;
        public float Radius = 1.9f;

        /// <summary>
        /// Returns the cached material if it already uses this shader; otherwise it builds a new
        /// one.
        /// </summary>
        private Material CheckMaterial(Shader shader, Material material) {
            if (material != null && material.shader == shader)
                return material;

            material = new Material(shader);
            // DontSave keeps the material out of scene saving, so it must be destroyed by hand,
            // which OnDisable does.
            material.hideFlags = HideFlags.DontSave;
            return material;
        }

        void OnDisable() {
            if (material)
                DestroyImmediate(material);
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination) {
            material = CheckMaterial(shader, material);

            material.SetFloat("_Radius", Radius);

            Graphics.Blit(source, destination, material);

            source.DiscardContents();
            // Keeps the destination colour and discards only its depth.
            destination.DiscardContents(false, true);
        }
    }
}
