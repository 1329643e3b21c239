/*
 * A transition that records the board event that began its damage. ModifyPieceDelegate is the
 * bool-returning hook that CombineIntoTransition accepts.
 */
namespace Bejeweled.Model
{
    public delegate bool ModifyPieceDelegate(ModelPiece piece, IModelBoard board, IBoardEvent why);

    public interface IDamageTransition : IModelTransition
    {
        IBoardEvent DamageInitiated { get; }
    }
}
