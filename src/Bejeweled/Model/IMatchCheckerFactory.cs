/*
 * Creates one IMatchChecker per match kind (3, 4, 5, 6, square, double);
 * IModelBoard.GetMatchCheckerFactory returns the factory.
 */
namespace Bejeweled.Model
{
    public interface IMatchCheckerFactory
    {
        IMatchChecker CreateMatch3Checker();
        IMatchChecker CreateMatchSquareChecker();
        IMatchChecker CreateMatch4Checker();
        IMatchChecker CreateMatch5Checker();
        IMatchChecker CreateMatch6Checker();
        IMatchChecker CreateMatchDoubleChecker();
    }
}
