/*
 * A board event whose view side can be polled for readiness through IsReady.
 */
using UnityEngine;

namespace Bejeweled
{
    public interface IViewAction : IBoardEvent
    {
        bool IsReady();
    }
}
