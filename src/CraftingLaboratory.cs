/*
 * Runs five crafting slots, each a nested CraftLab that moves from idle to crafting to finished
 * and back to idle when redeemed. A once-per-second heartbeat calls Update on every lab, which
 * finishes a recipe once its start time plus duration has passed on the platform clock. Each lab
 * raises its own events. The laboratory handles them by re-raising its own events and sending an
 * app-wide event through the EventManager. The number of usable labs is the player's CraftFactory
 * inventory quantity, capped by MAX_LAB_COUNT.
 */
using System;
using UnityEngine;
using Bejeweled;
using Bejeweled.Crafting;
using Bejeweled.Content;
using Crafting = Bejeweled.Crafting;
using Events = Bejeweled.Events;

public class CraftingLaboratory : Crafting.ICraftLabs
{
    /// <summary>
    /// Sizes the Labs array and caps indexing, so factories beyond five never unlock more labs.
    /// </summary>
    public readonly int MAX_LAB_COUNT = 5;

    public CraftingLaboratory(IHeartbeatProvider heartbeatProvider)
    {
        // Builds and wires all five labs whatever the unlocked count. Locked labs still get Update
        // calls, but Update does nothing while a lab holds no running recipe.
        Labs = new CraftLab[MAX_LAB_COUNT];
        for (int i = 0; i < MAX_LAB_COUNT; i++)
        {
            Labs[i] = new CraftLab(i);
            Labs[i].OnCraftFinished += HandleCraftFinished;
            Labs[i].OnCraftStarted += HandleCraftStarted;
            Labs[i].OnCraftRedeemed += HandleCraftRedeemed;
            Labs[i].OnCraftStartTimeChanged += HandleCraftStartTimeChanged;
        }
        heartbeatProvider.OnHeartbeatPerSecond += UpdateLabs;    
    }

    public event Crafting.OnCraftDelegate OnCraftRedeemed;
    public event Crafting.OnCraftDelegate OnCraftFinished;
    public event Crafting.OnCraftDelegate OnCraftStarted;
    public event Crafting.OnCraftDelegate OnCraftStartTimeChanged;

    /// <summary>
    /// Read fresh on each access, so the unlocked count always follows the current inventory.
    /// </summary>
    private IPlayerInventory Inventory
    {
        get
        {
            return App.LocalPlayer.Profile.GetInventory();
        }
    }

    public CraftLab[] Labs { get; private set; }

    private void UpdateLabs()
    {
        foreach(CraftLab lab in Labs)
        {
            lab.Update();
        }
    }

    public int UnlockedLabCount()
    {
        return Inventory.QuantityInInventory(InventoryItems.CraftFactory);
    }

    public ICraftLab GetLab(int index)
    {
        // Returns null for negative, locked or out-of-range indices. For example, with 3
        // factories, index 3 gives null even though Labs[3] exists.
        if (index >= 0 && index < UnlockedLabCount() && index < MAX_LAB_COUNT)
        {
            return Labs[index];
        }
        return null;
    }

    //iterate through labs and find the first free one. 
    public ICraftLab FindFreeLab()
    {
        // A free lab is neither busy nor complete. A finished lab waiting for redemption counts as
        // busy, so it is skipped. Example: lab 0 is awaiting redeem and lab 1 is idle, so lab 1 is
        // returned.
        for(int i =0; i < UnlockedLabCount() && i < MAX_LAB_COUNT; i ++)
        {
            ICraftLab lab = GetLab(i);
            if(!lab.IsBusy() && !lab.IsComplete())
            {
                return lab;
            }
        }   
        return null;
    }

    private void HandleCraftFinished(ICraftLab lab, RecipeDescription recipe,  bool instantBuy)
    {
        // The outward event drops the instantBuy flag. Only the app-wide event carries it.
        if (OnCraftFinished != null)
        {
            OnCraftFinished(lab, recipe);
        }
        
        App.Instance.EventManager.SendEvent<Events.CraftingFinished>(new Events.CraftingFinished()
                                                                            {
                                                                                Lab = lab,
                                                                                Recipe = recipe,
                                                                                isInstantBuy = instantBuy
                                                                            });
    }

    private void HandleCraftStarted(ICraftLab lab, RecipeDescription recipe, bool sendMetrics)
    {
        if (OnCraftStarted != null)
        {
            OnCraftStarted(lab, recipe);
        }

        // The sendMetrics flag reaches listeners only as useForMetrics on the app-wide event.
        App.Instance.EventManager.SendEvent<Events.CraftingStarted>(new Events.CraftingStarted()
                                                                        {
                                                                            Lab = lab,
                                                                            Recipe = recipe,
                                                                            useForMetrics = sendMetrics
                                                                        });
    }

    private void HandleCraftRedeemed(ICraftLab lab, RecipeDescription recipe)
    {
        if (OnCraftRedeemed != null)
        {
            OnCraftRedeemed(lab, recipe);
        }

        // Redemptions coming from a lab carry no offer.
        App.Instance.EventManager.SendEvent<Events.CraftingRedeemed>(new Events.CraftingRedeemed()
                                                                    {
                                                                        Lab = lab,
                                                                        Recipe = recipe,
                                                                        Offer = null
                                                                    });
    }

    private void HandleCraftStartTimeChanged(ICraftLab lab, RecipeDescription recipe)
    {
        if (OnCraftStartTimeChanged != null)
        {
            OnCraftStartTimeChanged(lab, recipe);
        }

        App.Instance.EventManager.SendEvent<Events.CraftingStartTimeChanged>(new Events.CraftingStartTimeChanged()
                                                                            {                                                                                    
                                                                                Lab = lab,
                                                                                Recipe = recipe
                                                                            });
    }

    public void ResetLabs()
    {
        // Clears every lab, locked or not, without raising any events.
        for (int i = 0; i < MAX_LAB_COUNT; i++)
        {
            Labs[i].Reset();
        }
    }

    /// <summary>
    /// State is held in Recipe (running), CompletedRecipe (finished, awaiting redeem) and Complete.
    /// Idle means both recipes are null.
    /// </summary>
    public class CraftLab : ICraftLab
    {


        public CraftLab(int slot)
        {
            Complete = false;
            Slot = slot;
        }

        public event Crafting.OnCraftDelegate OnCraftRedeemed;
        public event Crafting.OnCraftDelegateWithInstantBuy OnCraftFinished;
        public event Crafting.OnCraftDelegateWithMetrics OnCraftStarted;
        public event Crafting.OnCraftDelegate OnCraftStartTimeChanged;

        public int Slot { get; private set; }
        private RecipeDescription Recipe;
        private RecipeDescription CompletedRecipe; 
        private DateTime StartTime;
        private TimeSpan TotalTime;
        private bool Complete;

        public bool IsComplete()
        {
            return Complete;
        }

        public bool IsBusy()
        {
            // True while crafting or while a finished recipe waits to be redeemed.
            return Recipe != null || CompletedRecipe != null;
        }

        public RecipeDescription CurrentRecipe()
        {
            // Prefers the running recipe and falls back to the finished one.
            return Recipe != null ? Recipe : CompletedRecipe;
        }

        public TimeSpan TimeRemaining() 
        {
            // Goes negative after the finish time. Example: started 10:00 with 30 minutes total,
            // and now is 10:45, which gives -15 minutes.
            DateTime finishTime = StartTime + TotalTime;
            return finishTime - App.Instance.Platform.TimeOfDayClock.CurrentTime;
        }

        /// <summary>
        /// How long did recipe take to craft
        /// </summary>
        /// <returns></returns>
        public TimeSpan TimeTotal() 
        {
            return TotalTime;
        }


        public DateTime TimeStarted()
        {
            return StartTime;
        }

        public void Update()
        {
            // Only running labs not yet marked complete are checked. The strict < 0 means
            // completion happens on the first heartbeat after the finish time has passed.
            if (Recipe != null && !Complete)
            {
                if (TimeRemaining().TotalSeconds < 0)
                {
                    CraftingComplete(false);
                }
            }
        }

        private void CraftingComplete(bool isInstantBuy)
        {
            // The recipe moves into CompletedRecipe before the event fires, so handlers see the
            // lab as busy and complete.
            CompletedRecipe = Recipe;
            Recipe = null;
            Complete = true;

            if (OnCraftFinished != null)
            {
                OnCraftFinished(this, CompletedRecipe, isInstantBuy);
            }
        }

        public bool BeginCrafting(RecipeDescription recipe, bool sendMetrics)
        {
            // A busy lab rejects the request and raises no event.
            if (IsBusy())
            {
                return false;
            }

            Recipe = recipe;
            Complete = false;
            StartTime = App.Instance.Platform.TimeOfDayClock.CurrentTime;
            // TimeSpan normalizes its parts. Hours 0, minutes 90, seconds 0 gives 1h30m.
            TotalTime = new TimeSpan(Recipe.CraftDurationHours, Recipe.CraftDurationMinutes, Recipe.CraftDurationSeconds);

            if (OnCraftStarted != null)
            {
                OnCraftStarted(this, Recipe, sendMetrics);
            }
            return true;
        }

        public void Hurry(bool isInstantBuy)
        {
            // Records that the redemption came from hurrying, then finishes at once whatever time
            // remains.
            LocalPlayerSettings.SetRedeemedFromHurry(true);
            CraftingComplete(isInstantBuy);
        }

        public void ReduceTimeRemaining(TimeSpan timeToDeduct)
        {
            // Moving the start earlier shortens the remaining time. Deducting 10 minutes from 30
            // remaining leaves 20, and a large enough deduction lets the next Update complete the
            // craft.
            StartTime = StartTime - timeToDeduct;

            if (OnCraftStartTimeChanged != null)
            {
                OnCraftStartTimeChanged(this, Recipe);
            }
        }

        public void Redeem()
        {
            // A recipe still in Recipe is moved to completed first, so Redeem works on any busy
            // lab. An idle lab does nothing.
            if (Recipe != null)
            {
                CompletedRecipe = Recipe;
                Recipe = null;
            }

            if (CompletedRecipe != null)
            {
                Complete = false;
                if (OnCraftRedeemed != null)
                {
                    OnCraftRedeemed(this, CompletedRecipe);
                }
                // Cleared after the event, so handlers can still read the recipe through
                // CurrentRecipe.
                CompletedRecipe = null;
            }
        }
        public void SetForImmediateRedemption()
        {
            // Backdates the start so TimeRemaining becomes zero. Update needs a negative value, so
            // completion comes on a later heartbeat once the clock moves on.
            StartTime = App.Instance.Platform.TimeOfDayClock.CurrentTime - TotalTime;
        }

        public void Load(RecipeDescription recipe, DateTime startTime, TimeSpan duration, bool complete)
        {
            // Restores saved state directly, without a busy check and without events. If complete
            // is true, Recipe stays set, so Update ignores it and Redeem moves it.
            Recipe = recipe;
            StartTime = startTime;
            TotalTime = duration;
            Complete = complete;
        }

        public void Reset()
        {
            // StartTime and TotalTime are left as they are. BeginCrafting overwrites both.
            Recipe = null;
            CompletedRecipe = null;
            Complete = false;
        }

    }
}
