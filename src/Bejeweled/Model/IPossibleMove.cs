/*
 * A candidate move, named by its two cells A and B.
 */
namespace Bejeweled.Model
{
	public interface IPossibleMove
	{
		ModelCell A();
		ModelCell B();
	}
}
