/// <summary>
/// A window of consecutive indices on a circle of a given count (the boosts, or the wheel's anchors):
/// its left and right ends turn with the wheel, wrapping round the circle.
/// </summary>
public class BoostWheelIndexer
{
    public int leftIndex;
    public int rightIndex;

    private readonly int _count;
    private readonly int _windowSize;

    public BoostWheelIndexer(int count, int windowSize)
    {
        _count = count;
        _windowSize = windowSize;
    }

    /// <summary>
    /// Places the window so that the given index is in its middle.
    /// </summary>
    public void SetCenter(int center)
    {
        leftIndex = Wrap(center - _windowSize / 2);
        rightIndex = Wrap(leftIndex + _windowSize - 1);
    }

    public void ModifyRightIndex(int delta)
    {
        rightIndex = Wrap(rightIndex + delta);
    }

    public void ModifyLeftIndex(int delta)
    {
        leftIndex = Wrap(leftIndex + delta);
    }

    private int Wrap(int index)
    {
        return _count > 0 ? ((index % _count) + _count) % _count : 0;
    }
}
