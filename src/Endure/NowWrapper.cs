using System;

namespace Endure
{
    /**
     * The current time, behind a seam that IntervalCheckerImpl reads it through.
     */
    public class NowWrapper
    {
        public virtual DateTime get()
        {
            return DateTime.UtcNow;
        }
    }
}
