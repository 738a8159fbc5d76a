// Stand-in for the Unity engine and Anima2D: sprites, meshes, the animator and sound. There is no
// art here: Resources.Load gives a blank placeholder named by its path, and a sound "plays" by
// printing one line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized] private bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            Console.WriteLine("♪ " + (clip is null ? name : clip.name));
        }

        public void Stop() { playing = false; }

        public void PlayOneShot(AudioClip sound) { Console.WriteLine("♪ " + sound.name); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public class Animator : Behaviour
    {
        // What a clip does at its times: (trigger or state, seconds, method called on this object).
        internal List<(string clip, float time, string method)> events = new List<(string, float, string)>();

        public string lastTrigger { get; private set; }

        // The editor's part: a clip that starts with this trigger calls the method after t seconds.
        public void AddEvent(string clip, float time, string method) { events.Add((clip, time, method)); }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            foreach ((string clip, float time, string method) e in events)
            {
                if (e.clip != name) continue;
                string method = e.method;
                EngineLoop.Schedule(this, name, () => MonoBehaviour.SendToAll(gameObject, method), e.time, -1);
            }
        }

        public void Play(string stateName, int layer, float normalizedTime) { SetTrigger(stateName); }
    }
}

namespace Anima2D
{
    public class SpriteMesh : UnityEngine.Object { }

    public class SpriteMeshInstance : UnityEngine.Component
    {
        public SpriteMesh spriteMesh;
    }
}
