/*
 * Model callbacks: a chooser that takes max and returns an int, and board start and finish hooks.
 */
namespace Bejeweled.Model
{
    public delegate int ChooseSelectorDelegate(int max);
    public delegate void GetBoardFinishActionDelegate();
    public delegate bool GetBoardStartDelegate(IViewAction whom, GetBoardFinishActionDelegate onFinish);
}
