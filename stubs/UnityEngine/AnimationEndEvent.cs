// Stand-in for an animation clip's end event (the clip itself is art, not rebuilt): once the clip's
// length has played, it sends the event's method to its own object.
namespace UnityEngine
{
    public class AnimationEndEvent : MonoBehaviour
    {
        public float length = 0.5f;
        public string method = "OnAnimComplete";

        void Start() { Invoke("Ended", length); }

        void Ended() { SendMessage(method); }
    }
}
