/*
 * Turns a swapped cell and its partner into an IAutoSwapMatch that describes the swap result.
 */
namespace Bejeweled.Model
{
    public interface ISwapEvaluator
    {
        IAutoSwapMatch Evaluate(ModelCell swappedCell, ModelCell swapPartner);
    }
}
