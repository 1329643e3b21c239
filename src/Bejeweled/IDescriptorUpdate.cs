using Bejeweled.Model;

namespace Bejeweled
{
    /// <summary>
    /// IDamageActions output one of these as part of their UpdateDescriptors behavior.
    /// </summary>
    /// <remarks>
    /// The intention of this component is to allow IDamageActions to execute all of the modifications to the view representation
    /// of the damaged board at one time in a transactional manner, so that they may exploit existing random piece generation behavior
    /// as well as reduce the number of prefabs the UnityEditor must precalculate the lighting for.
    /// </remarks>
    public interface IDescriptorUpdate {

        /// <summary>
        /// Defines which cell is being updated
        /// </summary>
        /// <returns>The cell.</returns>
        ModelCell Cell();

        /// <summary>
        /// Defines the ModifyPieceDelegate to determine how the above-defined cell is to be updated
        /// </summary>
        /// <returns>The piece method.</returns>
        ModifyPieceDelegate ModifyPieceMethod();

        /// <summary>
        /// Returns an IEffectPrefab which has the ability to execute any desired visual flair.
        /// </summary>
        /// <returns>The prefab.</returns>
        IEffectPrefab EffectPrefab();
    }
}
