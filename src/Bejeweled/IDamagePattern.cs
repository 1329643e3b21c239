using System.Collections.Generic;
using Bejeweled.Model;
using Bejeweled.View;

namespace Bejeweled
{
    /// <summary>
    /// Allows different algorithks to be used for what damage will be applied by DamageAction events, in addition to other variations.
    /// </summary>
    public interface IDamagePattern {

        /// <summary>
        /// Given a filtered ICellCollection and a set of Model specifications for the swap, returns a (possibly empty) list of IDescriptorUpdates
        /// which define what should be created at what cells by this damage pattern.
        /// </summary>
        /// <returns>The descriptor updates.</returns>
        /// <param name="collection">Collection.</param>
        /// <param name="swapCell">Swap cell.</param>
        /// <param name="cellA">Cell a.</param>
        /// <param name="cellB">Cell b.</param>
        List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB);

        /// <summary>
        /// Filters the cells.
        /// </summary>
        /// <returns>The cells.</returns>
        /// <param name="collection">Collection.</param>
        /// <param name="swapCell">Swap cell.</param>
        /// <param name="cellA">Cell a.</param>
        /// <param name="cellB">Cell b.</param>
        List<ModelCell> FilterCells(ICellCollection collection, ModelCell swapCell, ModelCell cellA, ModelCell cellB);
    }
}
