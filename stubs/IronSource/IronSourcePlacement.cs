// Stand-in for the IronSource ads SDK's placement, that a rewarded video's reward names (its callers
// use the type alone).
public class IronSourcePlacement
{
}
