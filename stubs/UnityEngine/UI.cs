// Stand-in for the Unity engine's UI and event-system parts that the scripts use: values kept as
// the UI would keep them, nothing drawn.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Slider : MonoBehaviour
    {
        float _value;
        public float minValue;
        public float maxValue = 1;

        /// <summary>Kept between minValue and maxValue.</summary>
        public float value
        {
            get { return _value; }
            set { _value = System.Math.Min(System.Math.Max(value, minValue), maxValue); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }
}

// Main_menu imports it; nothing in it is called.
namespace UnityEngine.SceneManagement
{
}
