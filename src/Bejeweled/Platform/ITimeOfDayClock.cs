/*
 * Exposes the current time as an interface property, so code that depends on time reads it from
 * whichever clock is supplied.
 */
using System;

namespace Bejeweled.Platform
{
    public interface ITimeOfDayClock
    {
        DateTime CurrentTime { get; }
    }
}
