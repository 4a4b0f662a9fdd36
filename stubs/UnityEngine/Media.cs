// Stand-in for Unity's rendering and audio components: materials, renderers, sprites, and audio
// sources that record what they play instead of playing it.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time;

        public void Clear() { }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true, mute;
        public float volume = 1;

        public void Play() => Engine.Records.Add("music " + clip.name);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Records.Add("sound " + clip.name);
    }
}
