/*
 * Parameterless callback that matches the signature of IState.Update.
 */
namespace LanroNix.States
{
    public delegate void StateUpdateDelegate();
}
