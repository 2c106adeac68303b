/*
 * Grid contract that exposes the data-bar column indexes and, for a hit-test location, toggles
 * data bars or opens frequency-distribution and Pareto charts.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace Nordemex.MPP.UI
{
    public interface IMyGrid
    {
        List<int> DataBarColumns { get; }
        void ToggleDataBars(GridUtils.GridHitTestInfo ht);
        void ShowFrequencyDistributionChart(GridUtils.GridHitTestInfo ht);
        void ShowParetoChart(GridUtils.GridHitTestInfo ht);
     }
}
