/*
 * Camera post-process that redraws each frame through a material built from shader, passing the
 * four delta fields as _DeltaX, _DeltaY, _DeltaX1 and _DeltaY1. The material is created on demand,
 * reused while its shader matches, and destroyed on disable.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
    [ExecuteInEditMode]
    [ImageEffectTransformsToLDR]
    [RequireComponent(typeof(Camera))]
    [AddComponentMenu("Image Effects/Camera/Sobel")]
    public class Sobel : MonoBehaviour {
        public Shader shader;
        private Material material;
        public float DeltaX = 0.005f;
        public float DeltaY = 0.005f;
        public float DeltaX1 = -0.00019f;
        public float DeltaY1 = -0.0002f;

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

        void OnDisable() {
            if (material)
                DestroyImmediate(material);
        }

        void OnRenderImage(RenderTexture source, RenderTexture destination) {
            material = CheckMaterial(shader, material);
            // The values are pushed every frame, so changes made in the inspector take effect on
            // the next rendered frame.
            material.SetFloat("_DeltaX", DeltaX);
            material.SetFloat("_DeltaY", DeltaY);
            material.SetFloat("_DeltaX1", DeltaX1);
            material.SetFloat("_DeltaY1", DeltaY1);
            Graphics.Blit(source, destination, material);

            source.DiscardContents();
            // Keeps the destination colour and discards only its depth.
            destination.DiscardContents(false, true);
        }
    }
}
