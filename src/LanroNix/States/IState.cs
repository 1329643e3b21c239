/*
 * One state in the machine. It has Enter, Update and Exit, with optional payloads, and an
 * IsBlocking flag. ChangeStateEvent is the route by which a state asks for a transition.
 */
using System;

namespace LanroNix.States
{
    public interface IState
    {
        event ChangeStateDelegate ChangeStateEvent;

        bool IsBlocking { get; }

        void Enter(object payload = null);

        void Update();

        void Exit(object payload = null);

        void ChangeState(Type nextStateType, object payload = null);
    }
}
