/*
 * Lays out one charm category in the charm selector: an icon for the category plus a grid of charm
 * widgets, given either as descriptions or as ID strings. Setting the category sizes the
 * container's preferred width at once, but the widgets are created only when ShowCharms first
 * runs, a few per frame in a coroutine. Only one of charmList and charmIDList is set per overload,
 * and ShowCharms and CalculateWidth use charmList when it is non-null and otherwise charmIDList.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class CharmCategoryContainer : MonoBehaviour
{
    [SerializeField]
    Transform categoryIconParent;
    [SerializeField]
    GridLayoutGroup charmGrid;
    [SerializeField]
    LayoutElement layoutElement;
    [SerializeField]
    RectTransform categoryDivider;

    [SerializeField]
    int maxCharmsCreatedPerFrame;

    [SerializeField]
    GameObject charmWidgetPrefab;
    [SerializeField]
    GameObject categoryIconPrefab;

    public CharmCategoryDescription categoryDescription {get; private set;}
    public float categoryWidth {get; private set;}
    
    List<CharmDescription> charmList;
    List<string> charmIDList;
    List<CharmWidget> charmWidgets;
    /// <summary>
    /// Shared by both populate coroutines and never reset, so the frame-yield pattern carries on
    /// across calls instead of restarting.
    /// </summary>
    int instantiationCounts = 10;
    
    public void SetCategoryAndCharms(CharmCategoryDescription category, List<CharmDescription> charms)
    {
        charmWidgets = new List<CharmWidget>(charms.Count);
        SetCategory(category);
        charmList = charms;
        CalculateWidth();
    }
    
    public void SetCategoryAndCharms(CharmCategoryDescription category, List<string> charmIDs)
    {
        charmWidgets = new List<CharmWidget>(charmIDs.Count);
        SetCategory(category);
        charmIDList = charmIDs;
        CalculateWidth();
    }
    
    public void ShowCharms()
    {
        charmGrid.gameObject.SetActive(true);

        // if nothing is populated, let's populate the charm grid
        // since we don't populate until the charms are showing
        if(charmGrid.transform.childCount > 0)
        {
            return;
        }
        
        if(charmList != null)
        {
            StartCoroutine(PopulateGridWithCharms(charmList));
        }
        else
        {
            StartCoroutine(PopulateGridWithCharms(charmIDList));
        }
    }
    
    public void HideCharms()
    {
        // Hiding keeps the created widgets, so a later ShowCharms just re-activates the grid.
        charmGrid.gameObject.SetActive(false);
    }
    
    public List<CharmWidget> GetCharmWidgets()
    {
        return charmWidgets;
    }

    void CalculateWidth()
    {        
        int charmCount = (charmList != null) ? charmList.Count : charmIDList.Count;
        int columns = charmGrid.constraintCount;
        float charmWidth = charmGrid.cellSize.x;
        float horPadding = charmGrid.spacing.x;
        // Width grows with the rows count: 7 charms with constraintCount 3 give 3, so with cell
        // width 100, spacing 10, horizontal padding 20 and a divider 4 wide the width is
        // 3*110-10+20+4 = 344; one spacing is subtracted because no gap follows the last cell.
        int rows = Mathf.CeilToInt((float)charmCount / (float)columns);
        
        categoryWidth = rows * (charmWidth + horPadding) - horPadding + charmGrid.padding.horizontal + categoryDivider.rect.width;
        layoutElement.preferredWidth = categoryWidth;
    }
    
    void SetCategory(CharmCategoryDescription category)
    {
        categoryDescription = category;
        
        // create icon
        GameObject iconObj = GameObject.Instantiate(categoryIconPrefab) as GameObject;
        CategoryIcon categoryIcon = iconObj.GetComponent<CategoryIcon>();
        categoryIcon.transform.SetParent(categoryIconParent, false);
        // The icon copies its parent slot's size, and its Button is disabled below so the icon
        // inside this container does not send category-click events.
        categoryIcon.transform.GetComponent<RectTransform>().sizeDelta = categoryIconParent.GetComponent<RectTransform>().sizeDelta;
        categoryIcon.SetCategory(category);
        Button iconButton = categoryIcon.GetComponent<Button>();
        if(iconButton != null)
        {
            iconButton.enabled = false;
        }
    }
    
    IEnumerator PopulateGridWithCharms(List<CharmDescription> charms)
    {
        int charmCount = charms.Count;
        
        for(int i = 0; i < charmCount; i++)
        {
            var charmWidget = CreateCharmWidget();
            charmWidget.SetCharm(charms[i]);
            
            // throttle creation per frame
            if(instantiationCounts++ % maxCharmsCreatedPerFrame == 0)
            {
                yield return null;
            }
        }
    }

    IEnumerator PopulateGridWithCharms(List<string> charmIDs)
    {
        int charmCount = charmIDs.Count;
        
        for(int i = 0; i < charmCount; i++)
        {
            var charmWidget = CreateCharmWidget();
            charmWidget.SetCharm(charmIDs[i]);
            
            // throttle creation per frame
            if(instantiationCounts++ % maxCharmsCreatedPerFrame == 0)
            {
                yield return null;
            }
        }
    }

    CharmWidget CreateCharmWidget()
    {
        // create charm widget
        GameObject charmObj = GameObject.Instantiate(charmWidgetPrefab) as GameObject;
        CharmWidget charmWidget = charmObj.GetComponent<CharmWidget>();
        charmWidgets.Add(charmWidget);
        charmWidget.transform.SetParent(charmGrid.transform, false);
        return charmWidget;
    }
}
