// Stand-in for Thinksquirrel Software's Camera Shake plug-in: keeps the settings; nothing is drawn, so Shake moves nothing.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        // The component sits on a scene's camera; the last one awake is the shared instance.
        public static CameraShake instance { get; private set; }

        public int numberOfShakes = 2;
        public Vector3 shakeAmount = Vector3.one;
        public Vector3 rotationAmount = Vector3.one;
        public float distance = 0.1f;
        public float speed = 50f;
        public float decay = 0.2f;
        public float waveLength;
        public bool multiplyByTimeScale = true;

        void Awake() => instance = this;

        public static void Shake() { }
    }
}
