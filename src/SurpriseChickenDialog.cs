using System;
using UnityEngine;
using Bejeweled;
using Bejeweled.Content;

// The surprise chicken. Fed a treat (a bronze treat, crafted), it lays an egg with a prize drawn from
// its loot table (one of the prizes that can be won now, at random): the player is given the prize
// at once, and the prize dialog hatches the egg. It is busy until the prize is revealed.
public class SurpriseChickenDialog : MonoBehaviour
{
	public static event Action chickenDialogClosed;

	public static SurpriseChickenDialog Instance { get; private set; }

	public SurpriseLootTableDescription LootTable;
	public SurpriseChickenPrizeDialog PrizeDialogTemplate;

	private bool hatching;

	public static GameObject Create()
	{
		return DialogManager.Instance.ShowDialog(Resources.Load<GameObject>("SurpriseChickenDialog"));
	}

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		if (chickenDialogClosed != null)
		{
			chickenDialogClosed();
		}
	}

	public bool IsDialogBusy()
	{
		return hatching;
	}

	// The feed button.
	public void Feed()
	{
		IPlayerProfile profile = App.LocalPlayer.Profile;
		IInventoryItem treat = Recipes.BronzeTreat.Output;
		if (hatching || !profile.GetInventory().CanSpendInventory(treat))
		{
			return;
		}
		profile.GetInventory().SpendInventory(treat, null, null);
		profile.GetCounters().Increment(Counters.BronzeTreatUsed);
		var available = LootTable.Loot.FindAll(loot => loot.IsAvailableNow());
		SurpriseLootDescription prize = available.Count > 0 ? available[UnityEngine.Random.Range(0, available.Count)] : null;
		if (prize != null && prize.UseTemporalItem)
		{
			profile.GetTemporals().ExtendBy(prize.TemporalItem, prize.TemporalItem.DefaultInitialDuration().Multiply(prize.ItemQuantity));
		}
		else if (prize != null)
		{
			profile.GetInventory().AddInventory(prize.Item, prize.ItemQuantity);
		}
		hatching = true;
		Instantiate(PrizeDialogTemplate, transform, false).Load(this, prize);
	}

	public void OnPrizeRevealed()
	{
		hatching = false;
	}

	// The close button.
	public void Close()
	{
		Destroy(gameObject);
	}
}
