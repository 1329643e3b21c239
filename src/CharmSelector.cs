/*
 * Builds one category icon and one charm container per listed category, in the same order, so
 * icons[i] and containers[i] stay paired by index. It then handles CharmCategoryClicked events
 * until destroyed, and picks the first category itself.
 */
using UnityEngine;

using System.Collections.Generic;

using Bejeweled.Events;

/// <description>The Charm Selector screen (the charm hub's inventory page): a category icon for each
/// category to pick it, and a container of its charms for each, whose charms show while its category is
/// picked (the first at first).</description>
public class CharmSelector : MonoBehaviour
{
    public CharmCategoryList categories;
    public Transform categoryIconParent;
    public Transform containerParent;
    public GameObject categoryIconPrefab;
    public GameObject containerPrefab;

    readonly List<CategoryIcon> icons = new List<CategoryIcon>();
    readonly List<CharmCategoryContainer> containers = new List<CharmCategoryContainer>();

    void Start()
    {
        foreach (CharmCategoryDescription category in categories.categoryList)
        {
            CategoryIcon icon = Instantiate(categoryIconPrefab, categoryIconParent, false).GetComponent<CategoryIcon>();
            icon.name = category.name;
            icon.SetCategory(category);
            icons.Add(icon);
            CharmCategoryContainer container = Instantiate(containerPrefab, containerParent, false).GetComponent<CharmCategoryContainer>();
            container.SetCategoryAndCharms(category, category.charms);
            // Starts hidden, so only the picked container shows once the first pick runs.
            container.HideCharms();
            containers.Add(container);
        }
        Bejeweled.App.Instance.EventManager.RegisterListenerForEvent<CharmCategoryClicked>(OnCategoryClicked);
        // Needs a non-empty categoryList, or index 0 throws.
        OnCategoryClicked(new CharmCategoryClicked { category = categories.categoryList[0] });
    }

    void OnDestroy()
    {
        // Without this, later clicks would still call into this destroyed selector.
        Bejeweled.App.Instance.EventManager.UnregisterListenerForEvent<CharmCategoryClicked>(OnCategoryClicked);
    }

    void OnCategoryClicked(CharmCategoryClicked e)
    {
        for (int i = 0; i < containers.Count; i++)
        {
            // Compares by reference; a clicked category not in the list deactivates every icon and
            // hides every container.
            bool picked = containers[i].categoryDescription == e.category;
            icons[i].SetAsActive(picked);
            if (picked)
            {
                containers[i].ShowCharms();
            }
            else
            {
                containers[i].HideCharms();
            }
        }
    }
}
