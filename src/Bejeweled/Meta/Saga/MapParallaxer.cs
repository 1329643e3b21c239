using static Bejeweled.App;
using Bejeweled.Meta.Saga;
using Bejeweled.UI;
using UnityEngine;

namespace Bejeweled.Meta.Saga
{
	/// <summary>
	/// Concrete parallaxer for map.
	/// Sets the base layer height to the default values for the map.
	/// </summary>
	public class MapParallaxer : Parallaxer
	{
		public float ParallaxerHeight;

		public void Start()
		{
			BaseLayerHeight = ParallaxerHeight;
			base.Start();
		}

		public void ScrollTo(float normalizedScrollPosition)
		{
			ScrollImmediate(normalizedScrollPosition);
		}
	}
}
