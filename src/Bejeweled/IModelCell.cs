namespace Bejeweled
{
    public interface IModelCell
    {
        /// <summary>
        /// Provides the unique name for this ModelCell and, properly implemented, for its corresponding View Cell.
        /// 
        /// This name can be used to process cell-specific delayed actions in a highly efficient manner that exploits Unity lighting optimizations.
        /// </summary>
        /// <returns>The name.</returns>
        string CellName();
    }
}
