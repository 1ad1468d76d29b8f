// Stand-in for TextMesh Pro's UI text (TMPro.TextMeshProUGUI): a UI graphic that draws nothing and
// keeps the text and face colour set on it; its vertex colour is Graphic.color.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : MaskableGraphic
    {
        [SerializeField] string m_text = string.Empty;
        [SerializeField] Color32 m_faceColor = new Color32(255, 255, 255, 255);

        public string text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public Color32 faceColor
        {
            get { return m_faceColor; }
            set { m_faceColor = value; }
        }
    }
}
