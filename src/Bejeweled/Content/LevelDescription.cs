using System;
using System.Collections.Generic;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// A level: its scene and type, keyed by its name in the campaigns; its board (Width x Height cells that
	/// spawn from Palette, with the fixtures, pieces, portals and conveyors placed in them) and the goals and
	/// limits it is played to; the score each of its stars takes.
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

		// The first-time-experience dialog sequences that the level's result begins, back on the map.
		public List<FUETrigger> FUETriggers = new List<FUETrigger>();
		public enum FUETriggerType { GameWon }

		[Serializable]
		public class FUETrigger
		{
			public FUETriggerType Trigger;
			public Bejeweled.Ui.DialogSequence Sequence;
		}

		public bool IsDailyChallengeLevel
		{
			get { return levelType == Bejeweled.Meta.LevelType.DailyChallenge; }
		}

		// The fixtures and pieces that stand in the board's cells from the start (the rest is filled
		// from the palette); descriptors by name.
		public List<FixturePlacement> Fixtures;
		public List<PiecePlacement> Pieces;
		// The cells that pieces reach through portals: a destination takes its pieces from the cells its
		// portal leads to, in its direction, instead of its neighbour.
		public List<PortalPlacement> Portals;
		// The conveyors: each a loop of places (its cells) that shuffle on one place after each move.
		public List<ConveyorPlacement> Conveyors;

		[Serializable]
		public class FixturePlacement : ISpawnableFixture
		{
			public int X, Y, HitPoints, Orientation;
			public string[] Behavior;

			public Descriptor[] BehaviorDescriptors() { return Array.ConvertAll(Behavior, Descriptors.FromKey); }
			public int StartingHitPoints() { return HitPoints; }
			public int StartingOrientation() { return Orientation; }
		}

		[Serializable]
		public class PortalPlacement : PortalVisualization
		{
			public int X, Y;
		}

		[Serializable]
		public class ConveyorPlacement
		{
			public int Layer;
			public List<Vector2> Cells;
		}

		[Serializable]
		public class PiecePlacement : ISpawnablePiece
		{
			public int X, Y;
			public string Color;
			public string[] Behavior;

			public GameObject Prefab() { return null; }
			public Descriptor[] MatchDescriptors() { return string.IsNullOrEmpty(Color) ? new Descriptor[0] : new[] { Descriptors.FromKey(Color) }; }
			public Descriptor[] BehaviorDescriptors() { return Array.ConvertAll(Behavior, Descriptors.FromKey); }
		}
	}
}
