using Bejeweled.Model;

namespace Bejeweled
{
    /// <summary>
    /// Defines the behavior exposed by the ModelCell in order to modify its Piece.
    /// </summary>
    public interface IModelPiece
    {
        /// <summary>
        /// returns the ModelCell that owns this IModelPiece.
        /// </summary>
        /// <value>The owner.</value>
        ModelCell Owner
        {
            get;
        }

        /// <summary>
        /// Checks if the ModelPiece in this cell matches the particular descriptor
        /// </summary>
        /// <param name="descriptor">Descriptor.</param>
        bool HasDescriptor(Descriptor descriptor);
    }
}
