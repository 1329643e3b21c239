/*
 * Sets how strictly a member must be present: Default, present but possibly null, or always
 * present with a value.
 */
namespace Newtonsoft.Json
{
    public enum Required
    {
        Default,
        AllowNull,
        Always
    }
}
