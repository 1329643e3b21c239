using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A level: its scene and type, keyed by its name in the campaigns.
	/// </summary>
	public class LevelDescription : ScriptableObject
	{
		public string SceneFilename;
		public Bejeweled.Meta.LevelType levelType;
	}
}
