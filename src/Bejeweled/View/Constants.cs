using System;

namespace Bejeweled.View
{
	/// <summary>
	/// The render layers: a view object's sorting layer is its target's name; its number orders it
	/// by gameplay layer, then target, then offset (-1 just below the target, 1 just above). Effects lift
	/// what they fling onto the detonations layer and put it back on the default one.
	/// </summary>
	public class Constants
	{
		public static readonly Constants Instance = new Constants();
		public int DefaultLayer = 0;
		public int DetonationsLayer = 8;

		public static string GetRenderLayer(int layer, RenderLayerTarget target, int offset)
		{
			return target.ToString();
		}

		public static int GetNumericRenderLayer(int layer, RenderLayerTarget target, int offset)
		{
			return (layer * Enum.GetValues(typeof(RenderLayerTarget)).Length + (int)target) * 3 + offset + 1;
		}
	}
}
