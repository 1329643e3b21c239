/*
 * Callback with an optional payload, matching the signature of IState.Enter and Exit.
 */
namespace LanroNix.States
{
    public delegate void StateChangeDelegate(object payload = null);
}
