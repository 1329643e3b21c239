/*
 * Asks for a move to the state of nextStateType, with an optional payload that defaults to null.
 */
using System;

namespace LanroNix.States
{
    public delegate void ChangeStateDelegate(Type nextStateType, object payload = null);
}
