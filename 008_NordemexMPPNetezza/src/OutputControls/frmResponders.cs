/*
 * Shows one responders page in its own window and fills it from a stream that the page's
 * SaveToStream wrote.
 */
using System.IO;
using System.Windows.Forms;

namespace Nordemex.MPP.Netezza.OutputControls
{
    /// <summary>A separate window with a copy of a query's SPU utilization page.</summary>
    public class frmResponders : Form
    {
        private readonly ctlRespondersInfo ctlInfo = new ctlRespondersInfo { Dock = DockStyle.Fill, IsExecuting = false };

        public frmResponders()
        {
            Text = "SPU Utilization";
            Size = new System.Drawing.Size(800, 500);
            Controls.Add(ctlInfo);
        }

        public string ConnectionString { get; set; }
        public ctlRespondersInfo Info { get { return ctlInfo; } }

        /// <summary>
        /// The stream must hold XML with its schema, because the page reads it with ReadSchema.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            ctlInfo.LoadFromStream(stream);
        }
    }
}
