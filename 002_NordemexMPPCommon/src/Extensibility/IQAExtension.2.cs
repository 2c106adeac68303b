using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nordemex.MPP.Common.Extensibility
{
	/// <summary>
	/// Encapsulates extension.
	/// </summary>
	public interface IQAExtension : IDisposable
	{
		/// <summary>
		/// Occurs when the extension needs a Current Query tab or a Current database name 
		/// </summary>
		event ContextRequiredDelegate ContextRequired;

		/// <summary>
		/// Handlers use the ActionRequiredDelegate signature.
		/// </summary>
		event ActionRequiredDelegate PerformAction;

		/// <summary>
		/// Extesion's title, should be appropriced for the menu item.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Extension's description.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Extension's copyright.
		/// </summary>
		string Copyright { get; }

		/// <summary>
		/// Shows extension's info window
		/// </summary>
		/// <param name="owner">Extension's owner</param>
		void ShowInfo(IWin32Window owner);
        /// <summary>
        /// Menus are built per provider type, so one extension can serve several warehouse kinds.
        /// </summary>
        List<ToolStripItem> GetMainMenus(DatabaseUtils.DataProviderType providerType);
        void CheckControls(DatabaseUtils.DataProviderType providerType, DBNodeTag selectedDB, NodeTag selectedObject);
		/// <summary>
		/// Receives the same selection as CheckControls, plus the connection string and both forms.
		/// </summary>
		void Invoke(string connectionString, Form sender, Form mainForm, DBNodeTag selectedDB, NodeTag selectedObject);
	}
}
