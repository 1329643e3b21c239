/*
 * Describes the outcome of evaluating a swap: the two pieces and cells, a Keystone cell, effects
 * per piece, per cell and at the swap midpoint, and points for a count of affected cells.
 * ISwapEvaluator.Evaluate returns it and SwapDetonationTransition consumes it.
 */
using System.Collections.Generic;

namespace Bejeweled.Model
{
    public interface IAutoSwapMatch
    {
        ModelPiece SwappedPiece();
        ModelPiece PartnerPiece();

        ModelCell CellA();
        ModelCell CellB();

        ModelCell Keystone();

        bool DealFixtureDamage();

        bool ShouldSwapBeforeDetonate();

        List<ModelCell> FilterCells(ICellCollection collection);
        List<IDescriptorUpdate> DescriptorUpdates(ICellCollection collection);

        List<IEffectPrefab> EffectsSwappedPiece();
        List<IEffectPrefab> EffectsPartnerPiece();

        List<IEffectPrefab> EffectsCellA();
        List<IEffectPrefab> EffectsCellB();

        List<IEffectPrefab> EffectsSwapMiddle();

        int ScoreValue(int affectedCellCount);
    }
}
