// Stand-in of the Unity engine's UI, scene, navigation and social modules, not Unity itself: only
// the members that the scripts in src/ call. A scene load is handed to the host (Engine) and takes
// effect at the end of the frame.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
        public override string ToString() => FormattableString.Invariant($"fill {fill:0.###}") + (enabled ? "" : ", hidden");
    }

    public class Text : Behaviour
    {
        public string text = "";
        public override string ToString() => "text \"" + text + "\"";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal override void Step()
        {
            if (destination == null || !enabled)
                return;
            var way = destination.Value - transform.position;
            var step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way * (step / way.magnitude);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // The scripts import this namespace and use nothing of it; a namespace needs a type to exist.
    public interface ISocialPlatform { }
}
