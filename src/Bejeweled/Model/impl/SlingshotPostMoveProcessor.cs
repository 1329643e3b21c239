namespace Bejeweled.Model.impl
{
	/// <summary>
	/// A slingshot fixture fires as a cannon does, once the pieces have dropped after each move.
	/// </summary>
	public class SlingshotPostMoveProcessor : CannonPostMoveProcessor
	{
		public SlingshotPostMoveProcessor(IModelBoard board, ModelFixture fixture) : base(board, fixture)
		{
		}
	}
}
