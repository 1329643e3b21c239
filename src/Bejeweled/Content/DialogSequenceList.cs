/*
 * Dialog sequence list asset: Items hands out the AllItems list itself, not a copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Bejeweled.Ui;

namespace Bejeweled.Content
{
	public class DialogSequenceList : ScriptableObject, IContentList<DialogSequence>
	{
		public List<DialogSequence> AllItems;

		public List<DialogSequence> Items()
		{
			return AllItems;
		}
	}
}
