/*
 * Picks a SpawnPalette.SpawnTemplate using the supplied IRandoms source.
 */
using Bejeweled.Model;

namespace Bejeweled
{
	public interface IPrefabSpawner
	{
		SpawnPalette.SpawnTemplate GenerateTemplate(IRandoms randoms);
	}
}
