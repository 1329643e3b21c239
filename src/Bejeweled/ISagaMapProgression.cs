/*
 * Maps levels to indices and back, and exposes the main and daily challenge level lists.
 */
using System.Collections.Generic;
using Bejeweled.Content;

namespace Bejeweled
{
	public interface ISagaMapProgression
	{
		LevelDescription DescriptionFromIndex(int index);
		List<LevelDescription> LevelsInCampaign { get; }
		List<LevelDescription> LevelsinDailyChallengeCampaign { get; }
		int IndexFromDescription(LevelDescription description, bool errorIfMissing = true);
	}
}
