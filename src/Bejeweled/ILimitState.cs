/*
 * Gives the read-only state of one level limit, such as moves: target, used and remaining amounts,
 * warning flag, display text and sprite.
 */
using UnityEngine;

namespace Bejeweled
{
	public interface ILimitState
	{
		string Name { get; }
		int Index { get; }
		int Remaining { get; }
		int Target { get; }
		int Used { get; }
		float PercentRemaining { get; }
		int DisplayValue { get; }
		string DisplayString { get; }
		bool IsWarning { get; }
		bool IsMovesLimit { get; }
		Sprite LimitSprite { get; }
	}
}
