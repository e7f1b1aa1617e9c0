// Stand-in for Unity's data-only components: TextMesh, ParticleSystem, Animator, AudioSource and AudioClip. They store values; nothing is drawn or played.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        internal bool mPlaying;

        public void Play(bool withChildren = true) { ForEach(withChildren, p => p.mPlaying = true); }
        public void Stop(bool withChildren = true) { ForEach(withChildren, p => p.mPlaying = false); }

        void ForEach(bool withChildren, System.Action<ParticleSystem> action)
        {
            if (!withChildren) { action(this); return; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) action(p);
        }
    }

    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool mPlaying;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

        /// <summary>True from Play until Stop (sounds have no length here).</summary>
        public bool isPlaying => mPlaying;
        public void Play() { mPlaying = true; }
        public void Stop() { mPlaying = false; }
    }
}
