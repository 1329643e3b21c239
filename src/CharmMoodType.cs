/// <summary>
/// How the llama reacts to a charm (CharmDescription.llamaReaction): the moods of the llama's own charm set.
/// </summary>
public enum CharmMoodType
{
    Neutral,
    Sad,
    Scared,
    Surprised,
    Angry,
    Happy
}
