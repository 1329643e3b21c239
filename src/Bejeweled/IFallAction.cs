using Bejeweled.Model;

namespace Bejeweled
{
    /// <summary>
    /// Defines an abstract falling effect to represent an IPiece spawnning at a particular location and (possibly delayed) moving through layers.
    /// </summary>
    /// <remarks>
    /// If SetOffset and Delay are never invoked, the action is targeted to the top of the board and will begin checking for click inputs after 'Executed'
    /// </remarks>
    public interface IFallAction : IBoardEvent, IViewAction {

        /// <summary>
        /// Defines where in the BoardRow this piece will be added
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="offset">Offset.</param>
        void SpawnAt(ModelCell cell, int offset);

        /// <summary>
        /// This specifies the board position that this piece will end if possible
        /// </summary>
        /// <param name="cell">Cell.</param>
        void RouteTo(ModelCell cell);


        /// <summary>
        /// How many seconds before this fall action starts being handled
        /// </summary>
        /// <param name="delay">Delay.</param>
        void DelayBy(float delay);
    }
}
