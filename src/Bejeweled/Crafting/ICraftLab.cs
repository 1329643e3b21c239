/*
 * Defines one crafting slot that runs a recipe over a duration, reports elapsed, remaining and
 * total time, and can be hurried, shortened or redeemed. It raises events when crafting starts,
 * finishes, is redeemed or has its start time changed. The three event delegate types share the
 * lab and recipe arguments and differ only in their trailing flag.
 */
namespace Bejeweled.Crafting
{
	using System;
	using Bejeweled.Content;
	using UnityEngine;
	
	public interface ICraftLab
	{
		event OnCraftDelegate OnCraftRedeemed;
		event OnCraftDelegateWithInstantBuy OnCraftFinished;
		event OnCraftDelegateWithMetrics OnCraftStarted;
		event OnCraftDelegate OnCraftStartTimeChanged;
		
		bool IsBusy();
		
		bool IsComplete();
		
		RecipeDescription CurrentRecipe();
		
		TimeSpan TimeRemaining();
		
		DateTime TimeStarted();
		
		TimeSpan TimeTotal();
		
		bool BeginCrafting(RecipeDescription recipe, bool sendMetrics);

		int Slot { get; }
		
		/// <summary>
		/// Sets the recipe, start time, duration and completion flag in one call, without the
		/// sendMetrics flag that BeginCrafting takes.
		/// </summary>
		void Load(RecipeDescription recipe, DateTime startTime, TimeSpan duration, bool complete);
		
		void Redeem();
		
		void Hurry(bool isInstantBuy);
		
		void ReduceTimeRemaining(TimeSpan timeToDeduct);
		
		void SetForImmediateRedemption();
	}

	public delegate void OnCraftDelegate(ICraftLab lab, RecipeDescription recipe);
	public delegate void OnCraftDelegateWithInstantBuy(ICraftLab lab, RecipeDescription recipe, bool instantBuy);
	public delegate void OnCraftDelegateWithMetrics(ICraftLab lab, RecipeDescription recipe, bool sendMetrics);
}
