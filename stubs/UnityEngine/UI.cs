// Plain stand-in for the Unity engine's UI (not Unity itself): what a player would see of an
// Image, a Toggle and a Text.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
