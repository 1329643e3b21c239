/*
 * An event carrying a charm award: the charm, the quantity, an unlocked flag, the kind of award
 * (achievement, set completion, cheat or purchased chest) and an offer.
 */
namespace Bejeweled.Events{
	public class CharmAwarded{
		public enum Type{
			Achievement,
			SetCompletion,
			Cheat,
			PurchasedChest
		}

		public readonly CharmDescription charm;
		public readonly int quantity;
		public readonly bool unlocked;
		public readonly Type awardType;
		public readonly IOffer offer;

		public CharmAwarded(CharmDescription charm, int quantity, bool unlocked, Type awardType, IOffer offer){
			this.charm = charm;
			this.quantity = quantity;
			this.unlocked = unlocked;
			this.awardType = awardType;
			this.offer = offer;
		}
	}
}
