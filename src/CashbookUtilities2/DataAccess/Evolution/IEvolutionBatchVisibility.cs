/*
 * Exposes read-only flags telling whether all, none, or only one's own Evolution batches are
 * visible.
 */
using CashbookUtilities2.Extensions;
using BellaZo;

namespace CashbookUtilities2.DataAccess.Evolution
{
    public interface IEvolutionBatchVisibility
    {
        bool AllBatchesVisible { get; }
        bool NoBatchesVisible { get; }
        bool OwnBatchesOnly { get; }
    }
}
