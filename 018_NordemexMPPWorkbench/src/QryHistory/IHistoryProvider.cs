using System;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.QryHistory
{
    /// <summary>
    /// Methods attached to the QryHistoryDataSet passed between forms and controls in the
    /// history browser.
    /// </summary>
    public interface IHistoryProvider : IDisposable
    {
        /// <summary>
        /// Get the query history dataset
        /// </summary>
        QryHistoryDataSet History { get; }

        /// <summary>
        /// Save changes made to the dataset.
        /// </summary>
        void SaveChanges();
    }
}
