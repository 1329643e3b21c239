using System.Collections.Generic;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A level: its scene and type, keyed by its name in the campaigns; its board (Width x Height cells that
	/// spawn from Palette) and the goals and limits it is played to; the score each of its stars takes.
	/// </summary>
	public class LevelDescription : ScriptableObject
	{
		public string SceneFilename;
		public Bejeweled.Meta.LevelType levelType;
		public int Width;
		public int Height;
		public SpawnPalette Palette;
		public List<GoalDescription> Goals;
		public List<LimitDescription> Limits;
		public List<int> StarScores = new List<int>();

		public int GetStarsEarned(int score)
		{
			return StarScores.FindAll(s => score >= s).Count;
		}

		// Whether entering the level costs a life.
		public bool RequiresLives = true;
		// How the map shows the level's node: as a special node, and marked hard.
		public UniqueNodeType uniqueNodeType;
		public LevelDifficulty Difficulty;

		public enum UniqueNodeType { None, BoostPicker, NewMechanic }
		public enum LevelDifficulty { Normal, Hard }

		public bool IsDailyChallengeLevel
		{
			get { return levelType == Bejeweled.Meta.LevelType.DailyChallenge; }
		}
	}
}
