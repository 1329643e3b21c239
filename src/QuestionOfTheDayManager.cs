using System;

/// <summary>
/// The question of the day: a new one each local day, which the player answers once. No question
/// list of the content holds questions yet, so none has been answered.
/// </summary>
public class QuestionOfTheDayManager
{
	public static readonly QuestionOfTheDayManager instance = new QuestionOfTheDayManager();

	// Raised when the next day's question comes.
	public static event Action OnTimerComplete;

	// Raised when the player answers the day's question.
	public event Action OnPlayerAnswered;

	public bool HasAnsweredQuestionToday()
	{
		return false;
	}
}
