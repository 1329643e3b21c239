using UnityEngine;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface IGame  //ONLY MEANT FOR USE IN VIEW.  NO USE IN MODEL!
	{
		LevelDescription Level { get; }
		void ResetFromPOLPurchase ();
	}
}
