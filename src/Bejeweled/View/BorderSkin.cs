using System;
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Content;
using Bejeweled.EditorAttributes;

namespace Bejeweled.View
{
	/// <summary>
	/// Used to store and retrieve sprite border information
	/// </summary>
	public class BorderSkin : ScriptableObject
	{
		[Serializable]
		public class SpriteInfo
		{
			//Override parameters
			public SpriteType Type;
			public Sprite BorderSprite;
			public Vector3 Rotation;
			public Vector3 PositionOffset;
			public Vector3 Scale;
		}

		//Acts as a Priority since this is our order in the list when loaded
		public enum SpriteType
		{
			BarVerticalLeft,
			BarVerticalRight,
			BarHorizontalTop,
			BarHorizontalBottom,
			CornerTopLeft,
			CornerTopRight,
			CornerBottomLeft,
			CornerBottomRight
		}

		public List<SpriteInfo> SpriteDefinitions;
	}
}
