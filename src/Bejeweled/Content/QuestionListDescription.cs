using UnityEngine;

namespace Bejeweled.Content
{
	/// <summary>
	/// The questions of a question-of-the-day campaign.
	/// </summary>
	public class QuestionListDescription : ScriptableObject
	{
	}
}
