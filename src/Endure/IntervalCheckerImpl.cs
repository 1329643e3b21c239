/*
 * Rate-limits events using times read from the injected NowWrapper.
 */
using System;

namespace Endure
{
    public class IntervalCheckerImpl : IntervalChecker
    {
        private NowWrapper nowWrapper;
        private DateTime lastEvent;

        public IntervalCheckerImpl(NowWrapper nowWrapper)
        {
            this.nowWrapper = nowWrapper;
        }

        public bool tooSoon(TimeSpan interval)
        {
            // E.g. last event 10:00, interval 5 min: at 10:03 this returns true, at 10:05 false.
            // Before any event, lastEvent is DateTime.MinValue.
            return nowWrapper.get().CompareTo(lastEvent + interval)<0;
        }

        public void setLastEventTime()
        {
            lastEvent = nowWrapper.get();
        }
    }
}
