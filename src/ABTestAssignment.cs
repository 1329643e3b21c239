/// <summary>
/// The A/B test group a resource puts the player in: the resource's key and the test's ID.
/// </summary>
public class ABTestAssignment
{
    public readonly string Key;
    public readonly string TestId;

    public ABTestAssignment(string key, string testId)
    {
        Key = key;
        TestId = testId;
    }
}
