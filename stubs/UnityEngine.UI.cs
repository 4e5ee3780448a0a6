// Stand-in for the engine's UI (UnityEngine.UI) and its text add-on (TMPro): graphics, images and
// texts keep what is set on them; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField] Color tint = Color.white;
        [SerializeField] Material mat;
        public Color color { get { return tint; } set { tint = value; } }
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
        public bool raycastTarget { get; set; } = true;
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite image;
        public Sprite sprite { get { return image; } set { image = value; } }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        [UnityEngine.SerializeField] string content = "";
        public string text { get { return content; } set { content = value; } }
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
