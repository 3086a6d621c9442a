// Stand-in for the Unity engine's sound, animation and effects: nothing is heard or drawn;
// AudioSource logs what it plays and keeps its state.
namespace UnityEngine
{
    public class AudioListener : Behaviour { }

    /// <summary>A MonoBehaviour here, so that a delayed start runs on the frame clock.</summary>
    public class AudioSource : MonoBehaviour
    {
        float startAt = -1f;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            startAt = -1f;
            if (clip == null) return;
            isPlaying = true;
            Debug.Log("[audio] " + (mute ? "muted " : "") + "play " + clip.name + " volume " + volume + (loop ? " loop" : ""));
        }
        public void PlayDelayed(float delay) { startAt = Time.time + delay; }
        void Update() { if (startAt >= 0f && Time.time >= startAt) Play(); }
        public void PlayOneShot(AudioClip c) { if (c != null) Debug.Log("[audio] play " + c.name); }
        public void Stop() { isPlaying = false; startAt = -1f; }
        /// <summary>
        /// Pause forgets the playing position here just as Stop does, unlike Unity, where a paused
        /// source keeps its place and UnPause resumes it.
        /// </summary>
        public void Pause() { isPlaying = false; startAt = -1f; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { if (c != null) Debug.Log("[audio] play " + c.name); }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Always reports success in this stub, unlike Unity, which returns false when there is no
        /// default clip to play.
        /// </summary>
        public bool Play() { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Collider : Component { public bool enabled { get; set; } = true; }
}
