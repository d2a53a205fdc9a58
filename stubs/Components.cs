// Stand-in for the Unity engine, not the engine: sound, animation, camera, collider and UI
// components that hold state and play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationState
    {
        public float speed = 1f;
    }

    /// <summary>There are no clips: a played animation runs until another one is played.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

        public bool Play(string animation, PlayMode mode)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    /// <summary>Stand-in for the ad service: a video is always ready and is watched to the end.</summary>
    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Finished);
    }
}
