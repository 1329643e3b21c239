/*
 * Pairs a check of whether an event comes too soon for a given interval with a call that records
 * the last event time.
 */
using System;

namespace Endure
{
    public interface IntervalChecker
    {
        bool tooSoon(TimeSpan interval);

        void setLastEventTime();
    }
}
