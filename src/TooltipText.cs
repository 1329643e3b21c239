/*
 * Fills a tooltip's text and optional title, swapping each label's font for the localizer's
 * replacement before assigning text; the title is skipped when unset.
 */
using UnityEngine;
using UnityEngine.UI;
using Bejeweled;

public class TooltipText : MonoBehaviour
{
	public Text title;
	public Text tooltip;

	public void SetText(string tooltipText, string titleText = "")
	{
		tooltip.font = App.Instance.Localizer.GetReplacementFont(tooltip.font);
		tooltip.text = tooltipText;
		if(title != null)
		{
			title.font = App.Instance.Localizer.GetReplacementFont(title.font);
			title.text = titleText;
		}
	}
}
