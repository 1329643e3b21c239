// Stand-in for TextMesh Pro's text components and font asset (TMPro): TMP_Text keeps its text (and,
// as a Graphic, its colour); nothing is laid out or drawn. The enums, structs and interfaces of
// TextMesh Pro that the project carries live in src/TMPro and are not repeated here.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }

    // The text component of a canvas (UI) object.
    public class TextMeshProUGUI : TMP_Text
    {
    }

    // The text component of a world-space object.
    public class TextMeshPro : TMP_Text
    {
    }

    public class TMP_FontAsset : ScriptableObject
    {
    }
}
