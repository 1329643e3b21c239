/*
 * A transition, returned by FireCannonTransition, that also exposes a Destination cell and a
 * DestinationIsFinal flag.
 */
namespace Bejeweled.Model
{
    public interface ICannonTransition : IModelTransition
    {
        ModelCell Destination { get; }
        bool DestinationIsFinal { get; }
    }
}
