namespace Bejeweled
{
    /// <summary>
    /// Dictates interface game systems that allow cheating
    /// are expected to fulfill in order to remain generic.
    /// </summary>
    public interface IGameCheater
    {
        // Remove All Limit Cheat
        void RemoveAllLimitsCheat();
        // - 1 Limit Cheat
        void MinusOneLimitCheat();
        // + 1 Limit Cheat
        void PlusOneLimitCheat();
        // Adjust Cheat
        void AdjustLimitCounterCheat(int delta);
        // Remove All But One Limit Cheat
        void RemoveAllButOneLimitCheat();
    }
}
