/*
 * Packages an AnalyzerOptions value and a visibility flag as read-only event data; both are set
 * only by the constructor and have no setters.
 */
using System;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public class VisibilityChangingEventArgs : EventArgs
    {
        private AnalyzerOptions options;

        public AnalyzerOptions Options
        {
            get { return options; }
        }

        private bool visible;

        public bool IsVisible
        {
            get { return visible; }
        }

        public VisibilityChangingEventArgs(AnalyzerOptions options, bool isVisible)
        {
            // The options value is stored as given, null included.
            this.options = options;
            visible = isVisible;
        }

    }
}
