/*
 * Drives one level button on the saga map. UpdateImage reads the player's level progress for the
 * assigned SagaMapNode and plays the idle clip that fits the node's state and star count, while
 * the Animate methods play one-off transition clips. Each transition first asks the MapNodePlacer
 * to protect this node's index. The animation listener wired up in Start then calls
 * OnAnimationComplete, which runs the stored callback once and releases that protection. Setting
 * NodeState or assigning a node re-picks the idle clip, so the transitions write the private State
 * field directly.
 */
using UnityEngine;
using UnityEngine.UI;

using static Bejeweled.App;
using Bejeweled.Content;
using Bejeweled.Meta;
using Bejeweled.Meta.UI;
using Bejeweled.Meta.Saga;
using Bejeweled.Persistence;

/// <summary>
/// This Class is used to store the state of a map node on the in gam UI.
/// Add it to any button to make it a map node and use the NodeState enumerator
/// to determine if the node is unlocked, active, or locked.
/// </summary>
public class UIButtonMapLevelNode : MonoBehaviour
{
	public RectTransform buttonBounds;
	
	public Animator nodeAnimation;
	
	[SerializeField] private GameObject blueGem;
	[SerializeField] private GameObject blueGemLocked;
	[SerializeField] private GameObject difficultyLabel;

    /// <summary>
    /// Set by the map code rather than the Inspector; while it is null, UpdateImage does nothing.
    /// </summary>
    [System.NonSerialized] public SagaMapNode mapNode;
    [System.NonSerialized] public MapNodePlacer nodePlacer;
    /// <summary>
    /// Index handed to nodePlacer when this node is protected or released.
    /// </summary>
    [System.NonSerialized] public int currentNodeIndex;

	//! The state of the node.
	public enum MapLevelNodeState
	{
		//! Node is locked.
		Locked, 
		//! Node is unlocked, but not yet active.
		Unlocked, 
		//! This is the currently active node.
		Active, 
		//! This is a deactivated active node.
		Deactivated, 
	};

	//! This field is used to determine what state the node is in (locked, unlocked or active).
	private MapLevelNodeState State;
    /// <summary>
    /// Stars shown on the node: the saved count while Unlocked, -1 in any other state, or the new
    /// count once AnimateStarsEarned has run.
    /// </summary>
    private int _wonStars = 0;

    /// <summary>
    /// Set true when the node becomes Active, either through UpdateImage or AnimateNodeActivation;
    /// the shown code never sets it back to false.
    /// </summary>
    public bool inActiveAnimation { get; private set; }
    /// <summary>
    /// Callback for the running transition; OnAnimationComplete runs it at most once and then
    /// clears it.
    /// </summary>
    private System.Action _onTransitionComplete;

    public GameObject BlueGem { get { return blueGem; } }
    public GameObject BlueGemLocked { get {return blueGemLocked; } }

    /// <summary>
    /// True for NewMechanic nodes, and for BoostPicker nodes only until the player's progress
    /// records that level's boost picker as shown; it selects the special locked and activation
    /// clips.
    /// </summary>
    private bool _isUniqueNode;

	void Start()
	{
        // The Animator's object must carry a MapNodeAnimationListener, whose completion and star
        // events are routed to the handlers below.
        MapNodeAnimationListener listener = nodeAnimation.GetComponent<MapNodeAnimationListener>();
        listener.onCompleteHandler = OnAnimationComplete;
        listener.onStarExitHandler = OnStarFlyUp;
	}
	
	void OnEnable()
	{
	    // Reapplies the idle clip for the current state each time the button is enabled again.
	    UpdateImage();
	}
	
	void OnDisable()
	{
		// If disabling cuts a transition short, its callback still fires and the node's protection
		// is still released, so neither is left pending.
		OnAnimationComplete();
	}

    public MapLevelNodeState NodeState
    {
        get { return State; }
        // Every assignment, even of the same state, re-reads progress and restarts the idle clip
        // at a random point.
        set {
            State = value;
            UpdateImage();
        }
    }

    /// <summary>
    /// Reports false when the object has no Button; in that case the setter does nothing, and
    /// otherwise it writes only when the value changes.
    /// </summary>
    public bool isEnabled
    {
        get 
        {
            Button btn = GetComponent<Button>();
            return (btn != null) && btn.enabled;
        }
        set
        {
            Button btn = GetComponent<Button>();
            if (btn == null)
                return;

            if (btn.enabled != value)
                btn.enabled = value;
        }
    }
    
    public void AssignMapNode(SagaMapNode node)
    {
        mapNode = node;
        UpdateImage();
    }
    
    public void UnassignMapNode()
    {
        // Leaves the current clip playing; later UpdateImage calls return early until a node is
        // assigned again.
        mapNode = null;
    }

	private void UpdateImage()
	{
		if (mapNode == null)
			return;

        LevelProgress levelProgress = LocalPlayer.Profile.GetLevelProgress();
        
        LevelDescription desc = mapNode.Description;	
		
		string sceneName = desc.SceneFilename;

        // Reset before the switch so that every other node type counts as not unique.
        _isUniqueNode = false;
        switch (desc.uniqueNodeType)
        {
            case LevelDescription.UniqueNodeType.BoostPicker:
                _isUniqueNode = !levelProgress.HasBoostPickerShown(desc.SceneFilename);
                break;
            case LevelDescription.UniqueNodeType.NewMechanic:
                _isUniqueNode = true;
                break;
        }

        difficultyLabel.SetActive(desc.Difficulty == LevelDescription.LevelDifficulty.Hard);
        // Stars are read only for Unlocked (completed) levels. For example, 2 stars on an Unlocked
        // node selects Node_Completed_2Star_Idle below, while -1 steers the selection and
        // deselection clips to their empty case.
        _wonStars = (State == MapLevelNodeState.Unlocked) ? levelProgress.GetStarsEarnedForLevel(sceneName) : -1;

        // Passed to Animator.Play as the normalized start time, so each node starts its idle loop
        // at a different point.
        float randomOffset = Random.Range(0.0f, 3.0f);
        string idleAnimationName = "Node_Inactive_Idle";

        switch (State)
        {
            case MapLevelNodeState.Locked:
                idleAnimationName = _isUniqueNode ? "Node_Special_Inactive" : "Node_Inactive_Idle";
                break;
            case MapLevelNodeState.Deactivated:
                idleAnimationName = "Node_Current_Inactive_Idle";
                break;
            case MapLevelNodeState.Active:
                inActiveAnimation = true;
                idleAnimationName = "Node_Current_Idle";
                break;
            case MapLevelNodeState.Unlocked:
                // A star count outside 0 to 3 keeps the Node_Inactive_Idle default.
                switch (_wonStars)
                {
                    case 0:
                        idleAnimationName = "Node_Completed_0Star_Idle";
                        break;
                    case 1:
                        idleAnimationName = "Node_Completed_1Star_Idle";
                        break;
                    case 2:
                        idleAnimationName = "Node_Completed_2Star_Idle";
                        break;
                    case 3:
                        idleAnimationName = "Node_Completed_3Star_Idle";
                        break;
                }
                break;
        }

        // Layer -1 lets the Animator play the named state on the first layer that has it.
        nodeAnimation.Play(idleAnimationName, -1, randomOffset);
	}

    private void SetNodeProtected()
    {
        if (nodePlacer != null)
        {
            nodePlacer.SetNodeProtected(currentNodeIndex);
        }
    }

    private void SetNodeUnprotected()
    {
        if (nodePlacer != null)
        {
            nodePlacer.SetNodeUnprotected(currentNodeIndex);
        }
    }

    public void AnimateStarsEarned(int oldStars, int newStars, bool firstWin, System.Action onComplete)
    {
        SetNodeProtected();

        _onTransitionComplete = onComplete;
        _wonStars = newStars;

        // A null name, for example when stars go down, means no clip plays; the completion then
        // runs straight away instead of from the listener.
        string stateTransitionName = GetStarsTransitionName(oldStars, newStars, firstWin);
        Debug.Log("Playing transition: " + stateTransitionName);
        if (stateTransitionName != null)
        {
            nodeAnimation.Play(stateTransitionName);
        }
        else
        {
            OnAnimationComplete();
        }
    }

    public void AnimateNodeActivation(System.Action onComplete)
    {
        inActiveAnimation = true;
        SetNodeProtected();

        _onTransitionComplete = onComplete;

        nodeAnimation.Play(_isUniqueNode ? "Node_Special_Inactive_to_Current_Transition" : "Node_Inactive_to_Current_Transition");
        // Writes the field rather than NodeState, because the property would call UpdateImage and
        // replace the transition with the idle clip.
        State = MapLevelNodeState.Active;
    }

    public void AnimateNodeDeactivation()
    {
        SetNodeProtected();

        // No callback is stored here; the protection is released when the listener reports that
        // the clip has finished.
        nodeAnimation.Play("Node_Current_Active_to_Inactive_Transition");
        // The field is written directly for the same reason as in activation, so the transition
        // keeps playing.
        State = MapLevelNodeState.Deactivated;
    }

    public void AnimateNodeReactivation()
    {
        SetNodeProtected();

        nodeAnimation.Play("Node_Current_Inactive_to Active_Transition");
        State = MapLevelNodeState.Active;

    }

    public void AnimateNodeSelection(System.Action onComplete)
    {
        SetNodeProtected();

        _onTransitionComplete = onComplete;
        // Stays empty when _wonStars is outside 0 to 3, and then the node completes at once
        // through OnAnimationComplete.
        string selectionAnimationName = string.Empty;
        switch (_wonStars)
        {
            case 0:
                selectionAnimationName = "Node_Completed_0Star_to_Active_Transition";
                break;
            case 1:
                selectionAnimationName = "Node_Completed_1Star_to_Active_Transition";
                break;
            case 2:
                selectionAnimationName = "Node_Completed_2Star_to_Active_Transition";
                break;
            case 3:
                selectionAnimationName = "Node_Completed_3Star_to_Active_Transition";
                break;
        }
        if (!string.IsNullOrEmpty(selectionAnimationName))
        {
            nodeAnimation.Play(selectionAnimationName);
        }
        else
        {
            OnAnimationComplete();
        }
    }

    public void AnimateNodeDeselection()
    {
        SetNodeProtected();

        // Unlike selection, an empty name here plays nothing and reports no completion.
        string deselectionAnimationName = string.Empty; 
        switch (_wonStars)
        {
            case 0:
                deselectionAnimationName = "Node_Completed_0Star_to_Inactive_Transition";
                break;
            case 1:
                deselectionAnimationName = "Node_Completed_1Star_to_Inactive_Transition";
                break;
            case 2:
                deselectionAnimationName = "Node_Completed_2Star_to_Inactive_Transition";
                break;
            case 3:
                deselectionAnimationName = "Node_Completed_3Star_to_Inactive_Transition";
                break;
        }
        if (!string.IsNullOrEmpty(deselectionAnimationName))
        {
            nodeAnimation.Play(deselectionAnimationName);
        }
    }

	/// <summary>
	/// Maps a star change to a clip name. On a first win only newStars counts, and 0 to 3 gives
	/// Node_Current_to_NStar_Transition. Otherwise the count must not go down: oldStars 1 and
	/// newStars 2 gives Node_Completed_1Star_to_2Star_Transition, while 2 to 1 or any value above 3
	/// yields null and a warning.
	/// </summary>
	private string GetStarsTransitionName(int oldStars, int newStars, bool firstWin)
	{
	    string stateTransitionName = null;
        
        if (firstWin)
	    {
	        switch (newStars)
	        {
                case 0:
                    stateTransitionName = "Node_Current_to_0Star_Transition";
                    break;
                case 1:
                    stateTransitionName = "Node_Current_to_1Star_Transition";
                    break;
                case 2:
                    stateTransitionName = "Node_Current_to_2Star_Transition";
                    break;
                case 3:
                    stateTransitionName = "Node_Current_to_3Star_Transition";
                    break;
	        }
	    }
	    else
	    {
	        if (oldStars == 0)
	        {
	            switch (newStars)
	            {
                    case 0:
                        stateTransitionName = "Node_Completed_0Star_to_0Star_transition";
	                    break;
                    case 1:
                        stateTransitionName = "Node_Completed_0Star_to_1Star_transition";
	                    break;
                    case 2:
                        stateTransitionName = "Node_Completed_0Star_to_2Star_transition";
	                    break;
                    case 3:
                        stateTransitionName = "Node_Completed_0Star_to_3Star_transition";
	                    break;
	            }
	        }
	        else if (oldStars == 1)
	        {
	            switch (newStars)
	            {
                    case 1:
                        stateTransitionName = "Node_Completed_1Star_to_1Star_Transition";
	                    break;
                    case 2:
                        stateTransitionName = "Node_Completed_1Star_to_2Star_Transition";
	                    break;
                    case 3:
                        stateTransitionName = "Node_Completed_1Star_to_3Star_Transition";
	                    break;
	            }
	        }
	        else if (oldStars == 2)
	        {
	            switch (newStars)
	            {
                    case 2:
                        stateTransitionName = "Node_Completed_2Star_to_2Star_Transition";
	                    break;
                    case 3:
                        stateTransitionName = "Node_Completed_2Star_to_3Star_Transition";
	                    break;
	            }
	        }
	        else if (oldStars == 3)
	        {
                // From 3 stars the same clip is used whatever newStars is.
                stateTransitionName = "Node_Completed_3Star_to_3Star_Transition";
	        }
        }

        if (stateTransitionName == null)
            Debug.LogWarning("Invalid node animation state");

        return stateTransitionName;
    }

	void OnAnimationComplete()
    {
        // Cleared after the call, so a second completion event, such as one from OnDisable, does
        // not run the callback again.
        if (_onTransitionComplete != null)
        {
            _onTransitionComplete();
            _onTransitionComplete = null;
        }

        // Released on every completion event, whether or not a callback was stored.
        SetNodeUnprotected();
    }

    /// <summary>
    /// Star event from the animation: pulses the HUD's star button and refreshes it.
    /// </summary>
    void OnStarFlyUp()
    {
        Hud.Instance.GetConstellations().PulseStarButton();
        Hud.Instance.GetConstellations().UpdateHUDButton();
    }
}
