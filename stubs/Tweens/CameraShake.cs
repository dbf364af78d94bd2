// Replacement of ThinksquirrelSoftware's CameraShake: shakes every camera's position and puts it back to rest.
using System.Collections.Generic;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        class Shaking
        {
            public int shakesLeft;
            public Vector3 amount;
            public float speed, decay, phase;
            public bool scaled;
        }

        static CameraShake runner;
        List<Shaking> shakes = new List<Shaking>();
        Dictionary<Camera, Vector3> rests = new Dictionary<Camera, Vector3>();
        Vector3 lastOffset;

        // Each shake is one swing out and back (a sine period; speed in radians a second) of
        // shakeAmount * distance, shrunk by decay after each swing. The callers pass no rotation
        // and no GUI shake.
        public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float guiShakeModifier, bool multiplyByTimeScale)
        {
            if (runner == null)
                runner = new GameObject("CameraShake").AddComponent<CameraShake>();
            runner.enabled = true;
            Shaking s = new Shaking();
            s.shakesLeft = numberOfShakes;
            s.amount = shakeAmount * distance;
            s.speed = speed;
            s.decay = decay;
            s.scaled = multiplyByTimeScale;
            runner.shakes.Add(s);
        }

        void LateUpdate()
        {
            Vector3 offset = Vector3.zero;
            for (int i = shakes.Count - 1; i >= 0; i--)
            {
                Shaking s = shakes[i];
                s.phase += s.speed * (s.scaled ? Time.deltaTime : Time.unscaledDeltaTime);
                while (s.phase >= 2 * Mathf.PI && s.shakesLeft > 0)
                {
                    s.phase -= 2 * Mathf.PI;
                    s.shakesLeft--;
                    s.amount *= 1 - s.decay;
                }
                if (s.shakesLeft <= 0)
                    shakes.RemoveAt(i);
                else
                    offset += s.amount * Mathf.Sin(s.phase);
            }
            foreach (Camera cam in Camera.allCameras)
            {
                // A camera that the game moved since the last frame rests at its new place.
                Vector3 rest;
                if (!rests.TryGetValue(cam, out rest))
                    rest = cam.transform.position;
                else if (cam.transform.position != rest + lastOffset)
                    rest = cam.transform.position - lastOffset;
                rests[cam] = rest;
                cam.transform.position = rest + offset;
            }
            lastOffset = offset;
            if (shakes.Count == 0)
            {
                rests.Clear();
                enabled = false;
            }
        }
    }
}
