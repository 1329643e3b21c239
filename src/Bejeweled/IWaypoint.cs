/*
 * An action target with a world position, a name and a teleport-link check.
 */
using UnityEngine;

namespace Bejeweled
{
	public interface IWaypoint : IViewActionTarget
	{
		Vector3 Position { get; }
		string Name { get; }
		bool HasTeleportLink();
	}
}
