/*
 * Holds added states and exposes the current and previous ones. States are looked up by Type, so
 * ChangeState, IsCurrent and ContainsState take types rather than instances. ChangeState returns a
 * bool, and IsCurrent accepts several types at once.
 */
using System;
using LanroNix.States;
using UnityEngine;

namespace LanroNix.States
{
    public interface IStateMachine
    {
        IState Current { get; }

        IState Previous { get; }

        bool CanChangeState { get; }

        void AddState(IState state);

        bool ChangeState(Type nextStateType, object payload = null);

        bool IsCurrent(params Type[] stateTypes);

        bool ContainsState(Type stateType);

        void Update();
    }
}
