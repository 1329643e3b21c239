using System;
using System.Collections.Generic;
using Bejeweled.Content;
using Bejeweled.Model;
using UnityEngine;

namespace Bejeweled
{
	/// <summary>
	/// The pieces a board spawns from: one template a colour (Color names its match descriptor), all
	/// with the palette's Behavior descriptors; each spawn picks one at random.
	/// </summary>
	public class SpawnPalette : ScriptableObject, IPieceSpawner
	{
		[Serializable]
		public class SpawnTemplate : ISpawnablePiece
		{
			public string Color;
			public GameObject Piece;
			[NonSerialized] internal Descriptor[] Match;
			[NonSerialized] internal Descriptor[] Behavior;

			public GameObject Prefab() { return Piece; }
			public Descriptor[] MatchDescriptors() { return Match; }
			public Descriptor[] BehaviorDescriptors() { return Behavior; }
		}

		public string[] Behavior;
		public List<SpawnTemplate> Templates;

		public ISpawnablePiece GeneratePiece(IRandoms randoms)
		{
			return Resolved(Templates[randoms.Range(0, Templates.Count)]);
		}

		public ISpawnablePiece GenerateMatchingPiece(IRandoms randoms, DescriptorList matchDescriptors)
		{
			List<SpawnTemplate> matching = Templates.FindAll(t => matchDescriptors.AllItems.Contains(Resolved(t).Match[0]));
			return matching.Count == 0 ? null : matching[randoms.Range(0, matching.Count)];
		}

		private SpawnTemplate Resolved(SpawnTemplate template)
		{
			if (template.Match == null) {
				template.Match = new[] { Descriptors.FromKey(template.Color) };
				template.Behavior = Array.ConvertAll(Behavior, Descriptors.FromKey);
			}
			return template;
		}
	}
}
