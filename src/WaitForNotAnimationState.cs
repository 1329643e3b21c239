using UnityEngine;

/// <summary>
/// Waits while the animator is in the named state (of the named layer, when one is given).
/// </summary>
public class WaitForNotAnimationState : CustomYieldInstruction
{
	private readonly Animator animator;
	private readonly string stateName;

	public WaitForNotAnimationState(Animator animator, string layerName, string stateName)
	{
		this.animator = animator;
		this.stateName = string.IsNullOrEmpty(layerName) ? stateName : layerName + "." + stateName;
	}

	public override bool keepWaiting
	{
		get { return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName); }
	}
}
