/*
 * Produces spawnable pieces from an IRandoms source, either freely or matching the given
 * descriptors.
 */
using Bejeweled.Content;
using Bejeweled.Model;

namespace Bejeweled
{
	public interface IPieceSpawner
	{
		ISpawnablePiece GeneratePiece(IRandoms randoms);
		ISpawnablePiece GenerateMatchingPiece(IRandoms randoms, DescriptorList matchDescriptors);
	}
}
