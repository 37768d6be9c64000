// Stand-in for the Unity engine: the built-in components and assets that the game uses. Sound and
// particles run in time; the others hold the state the game sets, for the host to show.
using System;

namespace UnityEngine
{
    // Assets are named placeholders made by the host.
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    // Plays its clip for the clip's length (scaled by pitch), in real time like the engine's audio.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        float level = 1f;
        [NonSerialized] float playedTime;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;

        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public bool isPlaying { get { return playing && !paused; } }
        internal bool isPaused { get { return playing && paused; } }

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            playedTime = 0;
            playing = true;
            paused = false;
        }

        public void Stop() { playing = false; paused = false; playedTime = 0; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }

        internal override void Tick(float unscaledDeltaTime)
        {
            if (!isPlaying) return;
            playedTime += unscaledDeltaTime * Math.Abs(pitch);
            if (playedTime < clip.length) return;
            if (loop) playedTime %= clip.length;
            else Stop();
        }

        internal override void OnEngineDisable() { Stop(); }
    }

    // Plays for its duration once started.
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        [NonSerialized] float left;

        public bool isPlaying { get { return left > 0; } }
        public void Play() { left = duration; }

        internal override void Tick(float unscaledDeltaTime) { left -= Time.deltaTime; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}
