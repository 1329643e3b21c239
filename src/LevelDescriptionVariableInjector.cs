/*
 * Resolves a level description from a colon-split path and writes a value taken from it into a
 * value provider under a key. The first segment picks the lookup mode and the second is the
 * selector. The remaining segments go to a reflection helper that walks them through the
 * description.
 */
using UnityEngine;
using System;

public class LevelDescriptionVariableInjector : IVariableInjector {

	private string _injectionPrefix;
	private Bejeweled.Content.CampaignList _campaignList;

	public LevelDescriptionVariableInjector (string prefix, Bejeweled.Content.CampaignList campaign) {
		_campaignList = campaign;
		_injectionPrefix = prefix;
	}

	public string GetPrefix () {
		return _injectionPrefix;
	}

	public void Inject (IValueProvider valueProvider, string key, params string[] path) {
		// $sslevel:byIndex:0:value[value]
		if (path.Length < 3) {
			// With fewer than three segments there is no field path left after the mode and
			// selector, so nothing is written.
			return;
		}

		Bejeweled.Content.LevelDescription description = null;
		if (path [0] == "byIndex") {
			// int.Parse throws on non-numeric text such as "abc" rather than skipping the
			// injection.
			int levelIndex = int.Parse (path [1]);
			description = _campaignList.LevelDescriptionFromIndex (levelIndex);
		} else if (path [0] == "byName") {

			var descriptions = _campaignList.AllLevelDescriptions;
			int num = descriptions.Count;

			// The first level whose scene filename equals the selector wins, and later duplicates
			// are ignored.
			for(int index = 0; index < num; index++) {
				if(descriptions[index].SceneFilename == path[1]) {
					description = descriptions[index];
					break;
				}
			}
			
		}

		// An unknown mode or a name with no match leaves the description null, so nothing is
		// written.
		if (description == null) {
			return;
		}

		// For byIndex:0:title, the copy drops the first two segments and leaves {"title"}.
		string[] newPath = new string[path.Length - 2];
		Array.Copy (path, 2, newPath, 0, path.Length - 2);
		
		// inject a variable here based on the description retrieved at the param given
		// examples: 
		// $sslevel:byIndex:0:title == Level 1: FLAME ON
		// $sslevel:byName:LEVEL_16_1:starthint == Make a move now.

		SSTReflectionUtil.SetPathThroughObject (valueProvider, key, newPath, description);

	}

}
