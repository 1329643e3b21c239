using UnityEngine;
using UnityEngine.UI;
using Bejeweled;
using TMPro;

namespace Bejeweled
{
    /// <summary>
    /// This component exists to support localizing strings during runtime with the fewest number of code changes
    /// in cases where a string is simple enough that we don't need unique runtime code.
    /// </summary>
    public class AutomatedLocalizationStringProcessor : MonoBehaviour, IStringExporter
    {
        public string stringID;

        void Start()
        {
            Bejeweled.Platform.ILocalizer locPlatform = App.Instance.Localizer;

            Text textComponent = GetComponent<Text>();
            if (textComponent != null)
            {
                locPlatform.UpdateTextWithLocalizedString(textComponent, stringID);
            }
            else
            {
                TextMesh meshComponent = GetComponent<TextMesh>();
                if (meshComponent != null)
                {
                    locPlatform.UpdateTextWithLocalizedString(meshComponent, stringID);
                }
                else
                {
                    var meshProComponent = GetComponent<TextMeshProUGUI>();
                    if (meshProComponent != null)
                    {
                        locPlatform.UpdateTextWithLocalizedString(meshProComponent, stringID);
                    }
                    else
                    {
                        Debug.LogError("AutomatedLocalizationStringProcessor requires either a UI.Text or TextMesh");
                    }
                }
            }
        }
    }
}
