// Stand-in for the Unity engine's built-in components and assets: AudioSource (prints the clip it
// plays when it can be heard), AudioClip, Sprite, SpriteRenderer and the 2D circle colliders.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Sound(clip);
        }

        public void Stop()
        {
            isPlaying = paused = false;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Sound(oneShot);
        }

        void Sound(AudioClip played)
        {
            if (volume > 0 && played != null)
            {
                Console.WriteLine("[sound] " + played.name);
            }
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
