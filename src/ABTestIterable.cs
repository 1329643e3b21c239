using System.Collections.Generic;

/// <summary>
/// Lists the A/B test groups the player is in.
/// </summary>
public interface ABTestIterable
{
    IList<ABTestAssignment> GetGroupAssignments();
}
