using UnityEngine;

using Bejeweled.Meta.Saga;

// The map HUD's treasure chest widget: the chest spawned after a level shows here until a tap on it
// opens it.
public class CharmsHubWidget : MonoBehaviour
{
	public GameObject chestButton;

	void Update()
	{
		chestButton.SetActive(TreasureChestSpawner.PendingChest != null);
	}

	public void OpenChest()
	{
		SagaMap.Instance.treasureChestSpawner.OpenPendingChest();
	}
}
