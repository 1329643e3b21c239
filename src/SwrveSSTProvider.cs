/*
 * Reads A/B test values of four types from the Swrve resource manager's per-user resources, and
 * reports which test group each resource puts the player in. Every method fetches the resource
 * manager again from SwrveComponent.Instance, so the assignment list is the only thing kept
 * between calls. HasKey and the getters assume the resource manager and its user resources are
 * already present, which HasOnlineData checks. GetGroupAssignments rebuilds its list only when the
 * UserResources dictionary object itself changes.
 */
using System;
using System.Collections.Generic;
using Swrve;
using Swrve.ResourceManager;

// SST Provider. Takes control of using A/B tests for strings, int, bool and float
public class SwrveSSTProvider : IValueProvider, ISSTProvider, ABTestIterable
{
    // Attribute name for A/B test directives on the resource manager resources
    public const string AttributeName = "ab_test_id";

    // for iterating A/B tests
    private Dictionary<String, SwrveResource> _userResources;
    /// <summary>
    /// Reused list handed out by GetGroupAssignments: every caller gets this same instance, so it
    /// is cleared and refilled in place.
    /// </summary>
    private readonly List<ABTestAssignment> _assignments = new List<ABTestAssignment>();
    
    public SwrveSSTProvider()
    {
    }

    public void OnDestroy()
    {
    }

    // Check if we've loaded the required data
    public bool HasOnlineData()
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        return resourceManager!=null && resourceManager.UserResources != null;
    }

    // Check that the string key exists
    public bool HasKey(string key)
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        return resourceManager.UserResources.ContainsKey(key);
    }
    
    public string GetStringProperty(string key, string defaultValue)
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        // Reads the ab_test_id attribute of the resource named by key, with defaultValue as the
        // fallback; the int, bool and float getters do the same for their own type.
        return resourceManager.GetResourceAttribute(key, AttributeName, defaultValue);
    }

    public int GetIntProperty(string key, int defaultValue)
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        return resourceManager.GetResourceAttribute(key, AttributeName, defaultValue);
    }

    public bool GetBoolProperty(string key, bool defaultValue)
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        return resourceManager.GetResourceAttribute(key, AttributeName, defaultValue);
    }

    public float GetFloatProperty(string key, float defaultValue)
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        return resourceManager.GetResourceAttribute(key, AttributeName, defaultValue);
    }

    public IList<ABTestAssignment> GetGroupAssignments()
    {
        SwrveResourceManager resourceManager = SwrveComponent.Instance.SDK.ResourceManager;
        if(resourceManager == null || resourceManager.UserResources == null) 
        {
            // With no resources loaded, the shared list is emptied, so callers never see stale
            // assignments.
            _assignments.Clear();
            return _assignments;
        }

        // Compares by reference: a new dictionary object from the SDK triggers a rebuild, while
        // the same object returns the cached list even if its contents changed.
        if ( resourceManager.UserResources != _userResources )
        {
            _assignments.Clear();
            // Capacity only grows: 12 resources after an earlier 20 keeps capacity 20, so refills
            // do not reallocate.
            _assignments.Capacity = Math.Max( _assignments.Capacity, resourceManager.UserResources.Count );

            _userResources = resourceManager.UserResources;
            foreach( KeyValuePair<string, SwrveResource> pair in resourceManager.UserResources )
            {
                ABTestAssignment assignment =
                    new ABTestAssignment(pair.Key, pair.Value.Attributes[AttributeName]);
                _assignments.Add(assignment);
            }
        }

        return _assignments;
    }
}
