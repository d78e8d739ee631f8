// Stand-in of the camera-shake plugin (a small working replacement, not the plugin): shakes the
// camera's position around its rest position, rising over fadeIn, dying over fadeOut, then rests.
using System;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        Vector3 restPosition;
        float magnitude, roughness, fadeInTime, fadeOutTime, elapsed;
        bool shaking;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Returns nothing and replaces any shake still running, unlike the EZCameraShake plugin,
        /// which returns a shake instance and runs shakes side by side.
        /// </summary>
        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            if (!shaking) restPosition = transform.position;
            this.magnitude = magnitude;
            this.roughness = roughness;
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            elapsed = 0;
            shaking = true;
        }

        void Update()
        {
            if (!shaking) return;
            elapsed += Time.deltaTime;
            float strength = elapsed < fadeInTime ? elapsed / fadeInTime : 1 - (elapsed - fadeInTime) / fadeOutTime;
            if (strength <= 0)
            {
                shaking = false;
                transform.position = restPosition;
                return;
            }
            float phase = elapsed * roughness;
            Vector3 wave = new Vector3((float)Math.Sin(phase * 7), (float)Math.Sin(phase * 11 + 1), (float)Math.Sin(phase * 13 + 2));
            transform.position = restPosition + wave * (magnitude * strength * 0.1f);
        }
    }
}
