/*
 * Edits the Netezza registration options of one UDX definition row: log mask flags, memory usage,
 * deterministic and null-input behavior, and, for table functions, the allowed last call and the
 * parallel setting, or, for libraries, the automatic load flag. The constructor classifies the row
 * as a table function or a library and calls RejectChanges, which copies the row into the controls
 * and shows only the groups that apply. IsModified compares the controls with the row, reading
 * null columns the same way RejectChanges does. AcceptChanges writes back only when that
 * comparison finds a difference.
 */
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza.UDXProperties
{
    /// <summary>
    /// Netezza UDX registration options UI
    /// </summary>
    public partial class ctlUdxRegister : UserControl, Nordemex.MPP.UI.IUDXPropControl
    {
        // The definition that we are editing
        private UDXDataSet.DefinitionRow definition;
        /// <summary>
        /// Set once from the row's function type in the constructor; these flags decide which
        /// groups RejectChanges shows and which fields IsModified and AcceptChanges consider.
        /// </summary>
        private bool isUdtf;
        private bool isLibrary;
        public ctlUdxRegister(UDXDataSet.DefinitionRow definition)
        {
            InitializeComponent();
            this.definition = definition;
            this.isUdtf = definition.FunctionType == DatabaseUtils.UDXType.UDTF;
            this.isLibrary = definition.FunctionType == DatabaseUtils.UDXType.Library;
            // InitializeComponent must run first so the controls exist before RejectChanges fills
            // them from the row.
            RejectChanges();
        }


        #region IUdxControl Members

        /// <summary>
        /// Accept the editing changes to the definition row in the UDXDataSet
        /// </summary>
        /// <returns>whether or not to close the form accepting the changes</returns>
        public bool AcceptChanges()
        {
            if (IsModified)
            {
                definition.LogMask = (int)LogMask;
                // Index 0 is Auto and is stored as an empty string; any other choice stores its
                // text, for example "10k".
                definition.MemoryUsage = (cbxMemory.SelectedIndex > 0) ? cbxMemory.Text : string.Empty;
                definition.Deterministic = chkDeterministic.Checked;
                definition.ReturnsNullOnNullInput = chkRetNullOnNullInput.Checked;

                definition.NoParallel = !chkParallelEnabled.Checked;
                // Index 1 maps to Table, index 2 to TableFinal, and anything else, including no
                // selection (-1), maps to Both.
                switch (cbxLastCall.SelectedIndex)
                {
                    case 1:
                        definition.LastCall = (int)UDXDataSet.LastCallType.Table;
                        break;
                    case 2:
                        definition.LastCall = (int)UDXDataSet.LastCallType.TableFinal;
                        break;
                    default:
                        definition.LastCall = (int)UDXDataSet.LastCallType.Both;
                        break;
                }

                if (isLibrary)
                {
                    definition.AutomaticLoad = chkAutomaticLoad.Checked;
                }
            }
            // Always true, because this control has no condition that keeps the form open.
            return true;
        }

        /// <summary>
        /// Update the interface with current definition row
        /// </summary>
        public void RejectChanges()
        {
            // Set the logMask
            LogMask = (NetezzaDefines.LogMask)definition.LogMask;

            // Set the memory usage
            string memoryUsage = string.Empty;
            if (!definition.IsMemoryUsageNull() && !string.IsNullOrEmpty(definition.MemoryUsage))
                memoryUsage = definition.MemoryUsage;
            // FindString is a case-insensitive prefix match, so a stored "1M" selects "1m"; a
            // value that is not in the list falls back to Auto at index 0.
            cbxMemory.SelectedIndex = cbxMemory.FindString(memoryUsage);
            if (cbxMemory.SelectedIndex < 0)
                cbxMemory.SelectedIndex = 0;

            // Set the behaviors
            if (isUdtf)
            {
                // Table functions are always shown as deterministic and the box is locked; if the
                // row holds false or null, IsModified reports a change at once and AcceptChanges
                // stores true.
                chkDeterministic.Checked = true;
                chkDeterministic.Enabled = false;
                // A null NoParallel counts as parallel allowed.
                chkParallelEnabled.Checked = definition.IsNoParallelNull() || !definition.NoParallel;

                // A null LastCall is shown as Both, which is index 0.
                UDXDataSet.LastCallType allowedCall = UDXDataSet.LastCallType.Both;
                if (!definition.IsLastCallNull())
                    allowedCall = (UDXDataSet.LastCallType)definition.LastCall;
                switch (allowedCall)
                {
                    case UDXDataSet.LastCallType.Table:
                        cbxLastCall.SelectedIndex = 1;
                        break;
                    case UDXDataSet.LastCallType.TableFinal:
                        cbxLastCall.SelectedIndex = 2;
                        break;
                    default:
                        cbxLastCall.SelectedIndex = 0;
                        break;
                }
            }
            else
            {
                // Null reads as false here and in IsModified, so both sides agree on unset
                // columns.
                chkDeterministic.Checked = (!definition.IsDeterministicNull() && definition.Deterministic);
            }
            chkRetNullOnNullInput.Checked = (!definition.IsReturnsNullOnNullInputNull() && definition.ReturnsNullOnNullInput);

            gbxUDTF.Visible = isUdtf;
            chkAutomaticLoad.Visible = isLibrary;
            gbxLib.Visible = isLibrary;
            gbxLogMask.Visible = !isLibrary;
            gbxBehavior.Visible = !isLibrary;

            // Unlike the other flags, a null AutomaticLoad reads as true, matching IsModified.
            bool automaticLoad = definition.IsAutomaticLoadNull() || definition.AutomaticLoad;
            chkAutomaticLoad.Checked = automaticLoad;
        }

        /// <summary>
        /// Return if the interface has been modified
        /// </summary>
        public bool IsModified
        {
            get
            {
                string memoryUsage = string.Empty;
                if (!definition.IsMemoryUsageNull() && !string.IsNullOrEmpty(definition.MemoryUsage))
                    memoryUsage = definition.MemoryUsage;
                string interfaceMemoryUsage = string.Empty;
                if (cbxMemory.SelectedIndex > 0)
                    interfaceMemoryUsage = cbxMemory.Text;
                bool noParallel = (!definition.IsNoParallelNull() && definition.NoParallel);
                bool chkNoParallel = !chkParallelEnabled.Checked;

                UDXDataSet.LastCallType allowedCall = UDXDataSet.LastCallType.Both;
                if (!definition.IsLastCallNull())
                    allowedCall = (UDXDataSet.LastCallType)definition.LastCall;
                UDXDataSet.LastCallType interfaceCall = UDXDataSet.LastCallType.Both;
                switch (cbxLastCall.SelectedIndex)
                {
                    case 1:
                        interfaceCall = UDXDataSet.LastCallType.Table;
                        break;
                    case 2:
                        interfaceCall = UDXDataSet.LastCallType.TableFinal;
                        break;
                    default:
                        break;
                }

                bool deterministic = (!definition.IsDeterministicNull() && definition.Deterministic);
                bool returnsNullOnNullInput = (!definition.IsReturnsNullOnNullInputNull() && definition.ReturnsNullOnNullInput);

                bool automaticLoad = definition.IsAutomaticLoadNull() || definition.AutomaticLoad;

                // The row counts as modified when any shared field differs, when a table
                // function's last call or parallel setting differs, or when the library load box
                // is visible and differs. Memory text is compared case-insensitively. The LogMask
                // getter keeps only the Debug and Trace bits, so a stored mask with any other bit
                // set never matches and always counts as modified.
                return (!(definition.LogMask == (int)LogMask &&
                    string.Compare(memoryUsage, interfaceMemoryUsage, true) == 0 &&
                    chkDeterministic.Checked == deterministic &&
                    chkRetNullOnNullInput.Checked == returnsNullOnNullInput) ||
                    (isUdtf && (interfaceCall != allowedCall || noParallel != chkNoParallel)) ||
                    (chkAutomaticLoad.Visible && automaticLoad != chkAutomaticLoad.Checked));
            }
        }

        /// <summary>
        /// Return whether the interface is valid (has all required fields)
        /// </summary>
        public bool IsValid
        {
            get
            {
                // No field is required, so validation always passes and ShowValidationError has
                // nothing to show.
                return true;
            }
        }

        public void ShowValidationError()
        {
        }
        #endregion

        #region Log Mask Settings
        private NetezzaDefines.LogMask LogMask
        {
            get
            {
                // Builds the flag set from the two checkboxes: both checked gives Debug | Trace,
                // and neither gives 0.
                return (chkLogDebug.Checked ? NetezzaDefines.LogMask.Debug : 0) |
                    (chkLogTrace.Checked ? NetezzaDefines.LogMask.Trace : 0);
            }
            set
            {
                // Each checkbox reflects one bit, and any other bits in the value are not shown.
                chkLogDebug.Checked = ((value & NetezzaDefines.LogMask.Debug) == NetezzaDefines.LogMask.Debug);
                chkLogTrace.Checked = ((value & NetezzaDefines.LogMask.Trace) == NetezzaDefines.LogMask.Trace);
            }
        }
        #endregion
    }
}
