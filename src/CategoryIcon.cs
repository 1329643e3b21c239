/*
 * Shows one charm category's icon and its selection background, and on click broadcasts a
 * CharmCategoryClicked event carrying the stored category through the app's event manager.
 */
using UnityEngine;
using UnityEngine.UI;

using Bejeweled.Events;

/// <description>Component that deals with category icons in the Charm Selector screen</description>
public class CategoryIcon : MonoBehaviour
{
    public Image categoryImage;
    public GameObject activeBackground;

    CharmCategoryDescription categoryDescription;

    public void SetCategory(CharmCategoryDescription category)
    {
        categoryDescription = category;
        categoryImage.sprite = categoryDescription.icon;

        // A newly assigned category always starts unselected; callers turn the background on with
        // SetAsActive.
        SetAsActive(false);
    }

    public CharmCategoryDescription GetCategory()
    {
        return categoryDescription;
    }

    public void OnClick()
    {
        CharmCategoryClicked e = new CharmCategoryClicked();
        e.category = categoryDescription;
        Bejeweled.App.Instance.EventManager.SendEvent<CharmCategoryClicked>(e);
    }

    public void SetAsActive(bool active)
    {
        activeBackground.SetActive(active);
    }
}
