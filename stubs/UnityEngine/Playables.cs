// Stand-in for Unity's Playables and Timeline types that the Spine flip clip uses, and the
// SceneManagement namespace that AudioManager imports.
namespace UnityEngine.Playables
{
    public class PlayableBehaviour
    {
        internal PlayableBehaviour Copy() => (PlayableBehaviour)MemberwiseClone();
    }

    public struct PlayableGraph { }

    public struct Playable
    {
        internal PlayableBehaviour behaviour;
    }

    public struct ScriptPlayable<T> where T : PlayableBehaviour, new()
    {
        T behaviour;

        public static ScriptPlayable<T> Create(PlayableGraph graph, T template) =>
            new ScriptPlayable<T> { behaviour = template == null ? new T() : (T)template.Copy() };

        public T GetBehaviour() => behaviour;

        public static implicit operator Playable(ScriptPlayable<T> playable) => new Playable { behaviour = playable.behaviour };
        public static explicit operator ScriptPlayable<T>(Playable playable) => new ScriptPlayable<T> { behaviour = (T)playable.behaviour };
    }

    public abstract class PlayableAsset : Object
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }
}

namespace UnityEngine.Timeline
{
    public enum ClipCaps
    {
        None
    }

    public interface ITimelineClipAsset
    {
        ClipCaps clipCaps { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
