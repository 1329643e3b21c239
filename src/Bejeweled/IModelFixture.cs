using Bejeweled.Model;

namespace Bejeweled
{
    /// <summary>
    /// Defines the behavior exposed by the ModelCell in order to modify its Fixture.
    /// </summary>
    public interface IModelFixture
    {
        /// <summary>
        /// returns the ModelCell that owns this IModelFixture.
        /// </summary>
        /// <value>The owner.</value>
        ModelCell Owner
        {
            get;
        }

        /// <summary>
        /// Checks if the ModelFixture in this cell matches the particular descriptor
        /// </summary>
        /// <param name="descriptor">Descriptor.</param>
        bool HasDescriptor(Descriptor descriptor);
    }
}
