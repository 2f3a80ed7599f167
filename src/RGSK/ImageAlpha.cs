/*
 * Pulses a UI Image's alpha between fully clear and opaque while the Image is enabled. It uses
 * unscaled time, so the pulse continues when timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RGSK
{
    [RequireComponent(typeof(Image))]
    public class ImageAlpha : MonoBehaviour
    {
        Image image;
        public float fadeSpeed = 2f;

        void Start()
        {
            image = GetComponent<Image>();
        }

        void Update()
        {
            if (!image.enabled)
                return;

            Color color = image.color;
            color.a = Mathf.PingPong(Time.unscaledTime * fadeSpeed, 1f);
            image.color = color;
        }
    }
}
