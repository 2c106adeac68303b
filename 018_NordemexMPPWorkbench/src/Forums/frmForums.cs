/*
 * Implements the forums window on top of a SOAP forum service. It logs in, asking for forum and
 * proxy credentials when needed, and runs keyword searches asynchronously. Forums, topics and
 * replies are loaded lazily into one shared ForumSearchResultsDataSet. The search grid and the
 * forum and topic trees on the left tabs both feed UpdatePreview, which fills the header labels,
 * builds CurrentPreview, restores a saved draft and renders the body in the web browser.
 * CheckControls runs after most state changes to recompute which buttons are enabled or visible.
 * Every service response comes back as bytes in a DataFormat; it is decoded to XML, parsed into a
 * DataTable and copied by column name into a typed table. Reply, create, edit, delete and
 * subscribe calls patch the cached rows locally and then reselect the affected node through
 * GotoNode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.BZip2;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Workbench.Properties;
using Nordemex.MPP.Workbench.ForumsService;
using Nordemex.MPP.Data;
using Nordemex.MPP.Workbench.Forums;
using Infragistics.Win.UltraWinTree;

namespace Nordemex.MPP.Workbench.Forums {
	public partial class frmForums : System.Windows.Forms.Form {
		/// <summary>
		/// The service's integer format out-parameter is cast to this enum, so declaration order
		/// sets the mapping: 0 Plain, 1 Zip, 2 Gzip, 3 Bzip2. ProcessFormattedResult decodes only
		/// Plain and Gzip.
		/// </summary>
		public enum DataFormat {
			Plain,
			Zip,
			Gzip,
			Bzip2
		}
		
		/// <summary>
		/// UltraTree subclass whose mouse-down handling can be switched off through
		/// IngoreMouseDown. Any exception thrown by the base handler is logged rather than
		/// propagated. The field defaults to false, so events pass through unless something sets
		/// it.
		/// </summary>
		private class MyUltraTree : UltraTree {
			public bool IngoreMouseDown = false;
			protected override void OnMouseDown(MouseEventArgs e) {
				try {
					if (!IngoreMouseDown)
						base.OnMouseDown(e);
				} catch (Exception ex) {
					// The exception is logged and swallowed, so a failure inside the tree's own
					// mouse handling never escapes the event.
					Utilities.Log.error(ex);
				}
			}
		}

		#region ReplyInfo class
		/// <summary>
		/// Snapshot of the post currently shown in the preview. It holds every key that reply,
		/// edit, delete, subscribe and draft lookup need, so those actions do not depend on which
		/// tab or grid row is active when the button is clicked. ReplyID is 0 for a topic.
		/// btnEdit_Click and btnDelete_Click use ReplyID &gt; 0 to choose between the reply and
		/// topic service calls.
		/// </summary>
		private class ReplyInfo {
			public int PortalID;
			public int ModuleID;
			public int ForumID;
			public int TopicID;
			public int ReplyID;
			/// <summary>
			/// Sent as the parent id by PostReply_Click and used as part of the draft key. Search
			/// rows and topic rows set it to 0, and only tree reply rows copy a real value.
			/// </summary>
			public int ReplyToID;

			public int AuthorID;
			public string ForumName = String.Empty;
			public string Subject = String.Empty;
			public string Body = String.Empty;

			/// <summary>
			/// Fields are copied verbatim; no defaults are applied here, so callers pass 0 for ids
			/// that do not apply.
			/// </summary>
			public ReplyInfo(int portalID, int moduleID, int forumID, 
				int topicID, int replyId, int replyToId, int authorId,
				string forumName, string subject, string body) {
				this.PortalID = portalID;
				this.ModuleID = moduleID;
				this.ForumID = forumID;
				this.TopicID = topicID;
				this.ReplyID = replyId;
				this.ReplyToID = replyToId;
				this.AuthorID = authorId;
				this.ForumName = forumName;
				this.Subject = subject;
				this.Body = body;
			}
		}
		#endregion

		#region MyComparer
		/// <summary>
		/// Sort comparer for the topic tree's Subject, Author and DateCreated columns. Two reply
		/// nodes are compared by their own column values. Any other pair is compared through the
		/// topic rows, with the pinned flag deciding first.
		/// </summary>
		private class MyComparer : System.Collections.IComparer {
			private UltraTreeNodeColumn column = null;
			/// <summary>
			/// Both flags are computed once from the column's DataType. A column of any other type
			/// makes Compare fall through to 0.
			/// </summary>
			bool isString = true;
			bool isDateTime = true;
			public MyComparer(UltraTreeNodeColumn column) {
				this.column = column;
				isString = (column.DataType == typeof (String));
				isDateTime = (column.DataType == typeof (DateTime));
			}
			#region IComparer Members

			/// <summary>
			/// Cells arrive as objects and are cast to UltraTreeNodeCell. The reply check must run
			/// first because GetTopicRowFromNode also returns the parent topic for a reply node.
			/// Example: a reply under topic 5 compared with topic 7 has only one reply row, so it
			/// skips to step 2 and compares topic 5's row against topic 7's row.
			/// </summary>
			public int Compare(object x, object y) {
				UltraTreeNodeCell xCell = (UltraTreeNodeCell)x;
				UltraTreeNodeCell yCell = (UltraTreeNodeCell)y;
				
				/// 1) Compare replies
				ForumSearchResultsDataSet.TopicRepliesRow xReply = GetReplyRowFromNode(xCell.Node);
				// Either value is null when its node is a topic, not a reply.
				ForumSearchResultsDataSet.TopicRepliesRow yReply = GetReplyRowFromNode(yCell.Node);
				if (xReply != null && yReply != null) {
					if (isString)
						return string.Compare((string)xReply[column.Key], (string)yReply[column.Key]);
					if (isDateTime)
					return DateTime.Compare((DateTime)xReply[column.Key], (DateTime)yReply[column.Key]);
				}
				/// 2) Compare pinned topics
				ForumSearchResultsDataSet.ForumTopicsRow xTopic = GetTopicRowFromNode(xCell.Node);
				// For a reply node this is the parent topic row, so a reply compared with a topic
				// is ordered by its parent topic.
				ForumSearchResultsDataSet.ForumTopicsRow yTopic = GetTopicRowFromNode(yCell.Node);
				if (xTopic != null && yTopic != null) {
					// Pinning decides before the column value. When only x is pinned the comparer
					// returns -1 for ascending and 1 for descending, and the mirror case does the
					// opposite, so the pinned result follows the column's SortType.
					if (xTopic.IsPinned && !yTopic.IsPinned) 
						return column.SortType == SortType.Ascending ? -1 : 1;
					else if (!xTopic.IsPinned && yTopic.IsPinned)
						return column.SortType == SortType.Ascending ? 1 : -1;

					if (isString) 
						return string.Compare((string)xTopic[column.Key], (string)yTopic[column.Key]);
					if (isDateTime)
						return DateTime.Compare((DateTime)xTopic[column.Key], (DateTime)yTopic[column.Key]);
				}
				// Reached when either node has no topic row or the column is neither string nor
				// DateTime; the tree then treats the pair as equal.
				return 0;
			}

			#endregion
		}
		#endregion
		
		/// <summary>
		/// Single cache shared by every part of the window: forum list, topics, replies, raw search
		/// rows, subscriptions and drafts. Logout clears it.
		/// </summary>
		ForumSearchResultsDataSet ds = new ForumSearchResultsDataSet();
		/// <summary>
		/// Forum user id parsed from the login parameters. Any value above 0 makes Login return
		/// immediately. It is reset to 0 on logout and whenever an error text matches
		/// IsInvalidUserMessage, so the next action logs in again.
		/// </summary>
		int userID = 0;
		/// <summary>
		/// Once set, the proxy warning box is not shown again for this window. It is shared by the
		/// Login, forgot-password and forgot-user-id loops.
		/// </summary>
		bool proxyErrorShown = false;
		/// <summary>
		/// Key/value pairs returned by the last successful Login. It stays null before the first
		/// login, so GetForumParam returns its defaults until then.
		/// </summary>
		Dictionary<string, string> forumParams;
		/// <summary>
		/// Built from the service endpoint during ProcessForumParams. GetImageUrl appends the image
		/// id to it.
		/// </summary>
		string imageLoaderURL = string.Empty;

		/// <summary>
		/// Subscription types offered per scope, rebuilt on every login. Unknown is always the
		/// first entry and stands for unsubscribing.
		/// </summary>
		List<ForumSearchResultsDataSet.SubscriptionTypes> supportedSubscriptionsForum = new List<ForumSearchResultsDataSet.SubscriptionTypes>();
		List<ForumSearchResultsDataSet.SubscriptionTypes> supportedSubscriptionsTopic = new List<ForumSearchResultsDataSet.SubscriptionTypes>();

		/// <summary>
		/// Order matters here. Designer setup runs first, then layout, search options, sort
		/// comparers and subscription tags. Only then are CheckControls and the optional initial
		/// search run, because CheckControls and the search handler read all of these.
		/// </summary>
		public frmForums(string keywords) {
			InitializeComponent();
			// Clears the designer's default image index 0, so nodes that set no index of their
			// own, such as the placeholder children, do not show the first image.
			trvForums.ImageIndex = trvForums.SelectedImageIndex = -1;
			// The embedded editor posts replies, so it is switched from the designer's topic mode.
			ctlEditTopic1.IsTopic = false;
			tabLeft.SelectedTab = pageSearchResults;

			// MRU list handling
			cbxKeywords.Items.AddRange(Config.Cfg.MRUForumSearch.ToArray());
			// Keeps the dropdown in step when the MRU list changes elsewhere, for example when
			// btnSearch_Click adds the keywords.
			Config.Cfg.MRUForumSearch.Changed += new EventHandler(MRUForumSearch_Changed);

			// Layout of search view
			LayoutVertical = Config.Cfg.ForumVerticalLayout;

			// Search result sheet initialization
			gvSearch.AutoGenerateColumns = false;

			// The designer texts "Search for " and "Search in " are saved as prefixes before the
			// PerformClick calls below. mnuSearchOption_Clicked rebuilds the button text from Tag
			// plus the chosen item, so the Tag must be set first.
			btnMatchType.Tag = btnMatchType.Text;
			btnWhere.Tag = btnWhere.Text;
			mnuAnyKeyword.PerformClick();
			mnuSubjectAndTopic.PerformClick();
			// Collapses the reply editor and blanks the designer's placeholder label texts such as
			// "author" and "date".
			ReplyVisible = false;
			ClearPreview();

			// Initialize topic sorting
			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn col = trvTopics.ColumnSettings.RootColumnSet.Columns["DateCreated"];
			// Custom comparers replace the tree's default ordering for the three data columns so
			// that pinned topics and replies sort as MyComparer defines.
			col.Editor = new Infragistics.Win.EditorWithText();
			col.SortComparer = new MyComparer(col);
			col = trvTopics.ColumnSettings.RootColumnSet.Columns["Subject"];
			col.SortComparer = new MyComparer(col);
			col = trvTopics.ColumnSettings.RootColumnSet.Columns["Author"];
			col.SortComparer = new MyComparer(col);

			// Every subscription menu item carries the SubscriptionTypes value it selects, and
			// each button carries the current status. UpdateSubscriptionMenusVisibility,
			// PrepareSubsriptionMenu and the click handlers all cast Tag back, so every item in
			// these dropdowns needs such a tag.
			btnSubscribeForum.Tag = btnSubscribeTopic.Tag = ForumSearchResultsDataSet.SubscriptionTypes.Unknown;
			mnuUnsubscribeForum.Tag = mnuUnsubscribeTopic.Tag = ForumSearchResultsDataSet.SubscriptionTypes.Unknown;
			mnuSubscribeImmediateForum.Tag = mnuSubscribeImmediateTopic.Tag = ForumSearchResultsDataSet.SubscriptionTypes.ImmediateNotification;
			mnuDailyDigestForum.Tag = mnuDailyDigestTopic.Tag = ForumSearchResultsDataSet.SubscriptionTypes.DailyDigest;
			mnuWeeklyDigestForum.Tag = mnuWeeklyDigestTopic.Tag = ForumSearchResultsDataSet.SubscriptionTypes.WeeklyDigest;

			// Binds the topic tree to ds.ForumTopics. With no forum selected, ListSelectedForumID
			// is -1, so every topic node is hidden.
			UpdateTopicBindings(true);
			CheckControls();

			// If search parameter is passed, start searching immediately
			if (!String.IsNullOrEmpty(keywords)) {
				// Setting Keywords raises TextChanged, and CheckControls then enables btnSearch
				// for three or more characters. PerformClick relies on that because it does
				// nothing while the button is disabled.
				Keywords = keywords;
				btnSearch.PerformClick();
			}
			// The window stays registered while hidden; frmForums_FormClosing removes it only on a
			// real close.
			WindowManager.AddWindow(this);
		}

		#region MRU handling
		/// <summary>MRU list of keywords is changed, updating search text boxec</summary>
		private void MRUForumSearch_Changed(object sender, EventArgs e) {
			// The sender is the MRU list that changed; the dropdown is refilled from it in its
			// current order.
			cbxKeywords.Items.Clear();
			cbxKeywords.Items.AddRange((sender as MRUList).ToArray());
		} 
		#endregion

		#region Form events
		private void mnuFileClose_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>Called by MDIParent. Indirect call to form.Show + search</summary>
		/// <param name="keywords">Filter keyword. 1+ words. Max 200 characters.</param>
		public void DoSearch(string keywords) {
			// Closing with the X button only hides this window, so it is shown again here before
			// the search. As in the constructor, the Keywords assignment enables btnSearch through
			// TextChanged before PerformClick runs.
			if (!Visible)
				Show();
			BringToFront();
			Keywords = keywords;
			btnSearch.PerformClick();
		}

		/// <summary>
		/// Integer code sent to the search service: 0 for any keyword, 1 for all keywords, 2 for
		/// exact phrase. UpdatePreview also skips keyword splitting when the value is 2.
		/// </summary>
		private int MatchType {
			get {
				if (mnuAllKeywords.Checked)
					return 1;
				if (mnuExactPhrase.Checked)
					return 2;
				return 0;
			}
		}

		/// <summary>
		/// Integer code sent to the search service: 0 for subject and topic, 1 for subject only, 2
		/// for topic only.
		/// </summary>
		private int SearchFields {
			get {
				if (mnuSubjectOnly.Checked)
					return 1;
				if (mnuTopicOnly.Checked)
					return 2;
				return 0;
			}
		}

		/// <summary>
		/// Shared handler that makes each search-option dropdown act as a radio group. Example:
		/// clicking "All Keywords" under btnMatchType sets the button text to "Search for All
		/// Keywords" and leaves only that item checked.
		/// </summary>
		private void mnuSearchOption_Clicked(object sender, EventArgs e) {
			ToolStripItem clicked = sender as ToolStripItem;
			ToolStripDropDownButton parent = clicked.OwnerItem as ToolStripDropDownButton;
			parent.Text = String.Format("{0}{1}", parent.Tag, clicked.Text);
			// The loop casts every dropdown entry to ToolStripMenuItem, so these dropdowns must
			// hold menu items only.
			foreach (ToolStripMenuItem subItem in parent.DropDownItems) 
				subItem.Checked = object.ReferenceEquals(subItem, sender);
		}
		#endregion

		#region Logging in
		/// <summary>
		/// Reads the saved "proxy" credentials, or null when none exist. Assigning null removes the
		/// entry. The setter does not persist anything, so callers follow it with
		/// ConnectionsConfig.Cfg.SaveCredentials.
		/// </summary>
		private CredentialsInfo ProxyCreds {
			get {
				CredentialsInfo result;
				ConnectionsConfig.Cfg.Credentials.TryGetValue("proxy", out result);
				return result;
			}
			set {
				if (value == null) {
					if (ConnectionsConfig.Cfg.Credentials.ContainsKey("proxy"))
						ConnectionsConfig.Cfg.Credentials.Remove("proxy");
				} else {
					ConnectionsConfig.Cfg.Credentials["proxy"] = value;
				}
			}
		}

		/// <summary>
		/// Same pattern as ProxyCreds under the "forums" key. Every service call after Login reads
		/// UserID and Password from here, which Login stored on success.
		/// </summary>
		private CredentialsInfo ForumCreds {
			get {
				CredentialsInfo result;
				ConnectionsConfig.Cfg.Credentials.TryGetValue("forums", out result);
				return result;
			}
			set {
				const string key = "forums";
				if (value == null) {
					if (ConnectionsConfig.Cfg.Credentials.ContainsKey(key))
						ConnectionsConfig.Cfg.Credentials.Remove(key);
				} else {
					ConnectionsConfig.Cfg.Credentials[key] = value;
				}
			}
		}

		/// <summary>Login to forums. Login + password are taken from License. 
		/// Checks for proxy authentication requirements. If proxy credentials
		/// are not present and required, prompts for user/password</summary>
		/// <returns>True if successfull, False otherwise</returns>
		private bool Login() {
			// A positive userID counts as already logged in. Otherwise the method loops. It shows
			// the login dialog when needed and calls service.Login. On success it stores
			// parameters and credentials. A transport failure behind a proxy leads to retrying
			// with saved or newly entered proxy credentials. A rejected user name or password
			// reopens the login dialog; any other error ends the loop with false. Cancelling a
			// dialog also ends the loop.
			if (userID > 0) return true;

			bool proxyModified = false;
			#region Retrieving creadentials

			// Retrieve forum user credential
			CredentialsInfo forumUserCreds = ForumCreds;
			CredentialsInfo proxyCreds = ProxyCreds;

			// Licence email name used by default
			string licenseEmail = LicenseContainer.Instance.Email;

			// Defaults come from saved forum credentials, or else the license email with an empty
			// password. The proxy defaults fall back to the Windows user name.
			CredentialsInfo credentials = new CredentialsInfo() {
				UserID = forumUserCreds == null ? licenseEmail.Trim() : forumUserCreds.UserID, 
				Password = forumUserCreds == null ? String.Empty : forumUserCreds.Password,
				RememberPassword = forumUserCreds == null ? true : forumUserCreds.RememberPassword
			};
			CredentialsInfo proxyCredentials = new CredentialsInfo() {
				UserID = proxyCreds == null ? Environment.UserName : proxyCreds.UserID,
				Password = proxyCreds == null ? String.Empty : proxyCreds.Password,
				RememberPassword = proxyCreds == null ? true : proxyCreds.RememberPassword
			};

			/// show credentials form if we already know we don't have right credentials
			bool wasServerError = !(credentials.UserID.Length > 0 && credentials.Password.Length > 0);
			// The dialog opens first only when the user id or password is empty. For example,
			// after logout the saved password is blank, so the user is prompted at once.
			while (true) {
				if (wasServerError) {
					using (frmLogin loginForm = new frmLogin("Please specify the credentials for accessing Workbench forums.",
						credentials.UserID, credentials.Password, credentials.RememberPassword)) {
						if (loginForm.ShowDialog(this) == DialogResult.OK) {
							credentials.UserID = loginForm.Login;
							credentials.Password = loginForm.Password;
							credentials.RememberPassword = loginForm.SavePassword;
						} else
							break;
					}
				}
				// Any later pass shows the login dialog again, unless a proxy branch resets this
				// flag just before continue.
				wasServerError = true;
				#endregion
				try {
					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						ArrayOfString keys = null;
						ArrayOfString vals = null;
						string errorMessage = string.Empty;
						// Extra keys and values are sent as null; the service returns its
						// parameters as parallel arrays.
						if (service.Login(credentials.UserID, credentials.Password, (int)BaseConfig.TargetApp, null, null, out keys, out vals, out errorMessage)) {
							forumParams = ServiceArraysToDictionary(keys, vals);

							ProcessForumParams(service);
							
							ForumCreds = credentials;
							ConnectionsConfig.Cfg.SaveCredentials();
							// Proxy credentials are persisted only when the user typed them into
							// the proxy dialog during this call.
							if (proxyModified) {
								ProxyCreds = proxyCredentials;
								ConnectionsConfig.Cfg.SaveCredentials();
							}
							// Success still returns false, without retrying, if the UserId
							// parameter was missing or not a positive integer.
							return userID > 0;
						} else {
							// The service answered, so any proxy credentials entered during this
							// call got through and are saved even though the login itself was
							// rejected.
							if (proxyModified) {
								ProxyCreds = proxyCredentials;
								ConnectionsConfig.Cfg.SaveCredentials();
							}
							// The server's message is thrown so that rejections and transport
							// failures share the catch block below.
							throw new ApplicationException(errorMessage);
						}
					}
				} catch (Exception ex) {
					Log.error(ex);
					bool isInvalidUser = IsInvalidUserMessage(ex.Message);

					// The proxy path applies only to transport failures with a system proxy
					// configured, and never to a rejected user.
					if (!isInvalidUser && WebRequest.DefaultWebProxy != null && ex is CommunicationException) {
						bool proxyCredentialsAreSet = WebRequest.DefaultWebProxy.Credentials != null;
						// The warning appears once per window, and only when there are no saved
						// proxy credentials, the credentials already applied evidently failed, or
						// the saved ones were not marked to remember.
						bool showMessage = !proxyErrorShown &&
							(proxyCreds == null || proxyCredentialsAreSet || !proxyCreds.RememberPassword);
						if (showMessage) {
							proxyErrorShown = true;
							MessageBox.Show(this, "It appears that your network settings use a proxy server and the server requires user authentication.\r\n" +
								"Please specify the creadentials for authenticating yourself agains the proxy server.",
								"Proxy Authentication Required",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						// On the first failure, remembered proxy credentials are applied silently
						// and the call is retried without a dialog. On a second failure the
						// credentials are already set, so the proxy dialog is shown instead.
						if (!proxyCredentialsAreSet && proxyCredentials.RememberPassword) {
							WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
							wasServerError = false;
							continue;
						}

						// Cancelling the proxy dialog falls through to the general error message
						// below.
						using (frmLogin loginForm = new frmLogin("Please supply credentials for proxy authentication.", proxyCredentials.UserID,
							proxyCredentials.Password, proxyCredentials.RememberPassword)) {
							if (loginForm.ShowDialog(this) == DialogResult.OK) {
								proxyCredentials.UserID = loginForm.Login;
								proxyCredentials.Password = loginForm.Password;
								proxyCredentials.RememberPassword = loginForm.SavePassword;
								proxyModified = true;

								WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
								wasServerError = false;
								continue;
							}
						}
					}

					// For an invalid user the loop continues and the login dialog opens again; any
					// other error ends the attempt.
					Utilities.ShowErrorDefault("Unable to log on to the forums.\r\n\r\nThe error message was: {0}", ex.Message);
					if (!isInvalidUser)
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// Applies the parameters from a successful login. It loads emoticons and topic icons once
		/// per session, and parses the user id and the image loader address. It reloads the
		/// subscriptions table and rebuilds the per-scope subscription options and menus. Nothing
		/// happens when forumParams is null.
		/// </summary>
		private void ProcessForumParams(ForumIngegrationSoapClient service) {
			if (forumParams != null) {
				if (ForumUtils.Emoticons.Count == 0) {
					// Optimization: emoticons are read only once per session, if there are none 
					// It's assumed we don't need to requery it
					ForumUtils.LoadEmoticons(forumParams, true);
					if (ForumUtils.Emoticons.Count > 0)
						ctlEditTopic1.SetEmoticons(ForumUtils.Emoticons);
				} else
					ForumUtils.RemoveIcons(forumParams, "emoticon_");

				if (ForumUtils.TopicIcons.Count == 0) {
					// Optimization: topic icons are read only once per session, if there are none 
					// It's assumed we don't need to requery it
					ForumUtils.LoadTopicIcons(forumParams, true);
					if (ForumUtils.TopicIcons.Count > 0)
						ctlEditTopic1.SetTopicIcons(ForumUtils.TopicIcons);
				} else
					ForumUtils.RemoveIcons(forumParams, "emoticon_");

				ctlEditTopic1.EmoticonsPath = EmoticonsPath;

				string uid = GetForumParam("UserId", string.Empty);
				// int.TryParse writes 0 when "UserId" is missing or not numeric, which leaves the
				// window logged out.
				int.TryParse(uid, out userID);

				// The image loader lives beside the service endpoint: the case-insensitive
				// replacement swaps the ForumIngegration.asmx file name for ForumImage.aspx and
				// keeps the rest of the address.
				imageLoaderURL = Regex.Replace(service.Endpoint.Address.Uri.AbsoluteUri, "ForumIngegration.asmx", "ForumImage.aspx", RegexOptions.IgnoreCase);

				string xmlSubscriptions = GetForumParam("Subscriptions", String.Empty);
				// The table is cleared before reparsing, so repeated logins do not duplicate rows.
				// A parse failure is logged and leaves the table empty.
				ds.Subscriptions.Clear();

				if (!String.IsNullOrEmpty(xmlSubscriptions)) {
					try {
						DataTable subsTable = new DataTable();
						using (StringReader reader = new StringReader(xmlSubscriptions))
						using (XmlReader xmlReader = XmlReader.Create(reader, CreateSafeXmlSettings())) {
							subsTable.ReadXml(xmlReader);
						}
						LoadTableFromResults(subsTable, ds.Subscriptions);

					} catch (Exception ex) {
						Log.error(ex);
					}
				}

				ds.Subscriptions.AcceptChanges();

				supportedSubscriptionsForum.Clear();
				supportedSubscriptionsTopic.Clear();

				string formSubscriptions = String.Empty;
				List<ForumSearchResultsDataSet.SubscriptionTypes> defaultOptions = new List<ForumSearchResultsDataSet.SubscriptionTypes>();

				// "ALLOWSUBTYPES" supplies the default for both scopes. When the key is missing,
				// TryGetValue yields null and the defaults hold only Unknown.
				forumParams.TryGetValue("ALLOWSUBTYPES", out formSubscriptions);
				ParseSubscriptionOptions(formSubscriptions, defaultOptions);

				// A scope-specific key overrides the default list. Without one, the scope takes
				// the defaultOptions list itself, so both scopes can share one instance.
				if (forumParams.TryGetValue("FORUMSUBSOPTIONS", out formSubscriptions)) {
					ParseSubscriptionOptions(formSubscriptions, supportedSubscriptionsForum);
				} else
					supportedSubscriptionsForum = defaultOptions;

				if (forumParams.TryGetValue("TOPICSUBSOPTIONS", out formSubscriptions)) {
					ParseSubscriptionOptions(formSubscriptions, supportedSubscriptionsTopic);
				} else
					supportedSubscriptionsTopic = defaultOptions;

				UpdateSubscriptionMenusVisibility(btnSubscribeForum, ForumSearchResultsDataSet.SubscriptionTypes.Unknown, supportedSubscriptionsForum);
				UpdateSubscriptionMenusVisibility(btnSubscribeTopic, ForumSearchResultsDataSet.SubscriptionTypes.Unknown, supportedSubscriptionsTopic);
				// Unknown is always present, so a button is shown only when at least one real
				// subscription type is supported. Example: "1:3" yields three entries, so the
				// button is visible.
				btnSubscribeForum.Visible = supportedSubscriptionsForum.Count > 1;
				btnSubscribeTopic.Visible = supportedSubscriptionsTopic.Count > 1;
			}
		}

		/// <summary>
		/// Appends Unknown first, then every colon-separated entry that parses to 1, 2 or 3, cast
		/// to SubscriptionTypes. Example: " 2 :x:5:3" adds Unknown, 2 and 3. Null or empty input
		/// leaves only Unknown. Duplicates are kept.
		/// </summary>
		private static void ParseSubscriptionOptions(string subscriptionOptions, List<ForumSearchResultsDataSet.SubscriptionTypes> options) {
			options.Add(ForumSearchResultsDataSet.SubscriptionTypes.Unknown);
			if (!string.IsNullOrEmpty(subscriptionOptions)) {
				string[] options2Parse = subscriptionOptions.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				if (options2Parse != null && options2Parse.Length > 0) {
					int intOption;
					foreach (string option in options2Parse) {
						intOption = -1;
						// The whitespace around each entry is trimmed before parsing; values
						// outside 1..3 are dropped.
						if (!string.IsNullOrEmpty(option) && int.TryParse(option.Trim(), out intOption) && (intOption > 0) && (intOption < 4)) {
							options.Add((ForumSearchResultsDataSet.SubscriptionTypes)intOption);
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores checkType in the button's Tag, where PrepareSubsriptionMenu and
		/// UpdateSubscriptionButtonText read and write the current status. Then each item is shown
		/// only if its type is supported and checked only if it equals checkType.
		/// </summary>
		private void UpdateSubscriptionMenusVisibility(ToolStripDropDownButton button, ForumSearchResultsDataSet.SubscriptionTypes checkType, List<ForumSearchResultsDataSet.SubscriptionTypes> availableTypes) {
			button.Tag = checkType;
			foreach (ToolStripMenuItem menuItem in button.DropDownItems) {
				var itemType = (ForumSearchResultsDataSet.SubscriptionTypes)menuItem.Tag;
				menuItem.Visible = availableTypes.Contains(itemType);
				menuItem.Checked = checkType == itemType;
			}
		}

		/// <summary>http services return parralel arrays (protocol rudiment?)</summary>
		private Dictionary<string, string> ServiceArraysToDictionary(ArrayOfString names, ArrayOfString values) {
			// Pairs names[i] with values[i] up to the shorter array's length; a later duplicate
			// name overwrites an earlier one. Either array being null gives an empty dictionary.
			Dictionary<string, string> result = new Dictionary<string, string>();
			if (names != null && values != null)
				for (int i = 0; i < Math.Min(names.Count, values.Count); i++)
					result[names[i]] = values[i];
			return result;
		}

		/// <summary>Checks for login/password specific message returned from server</summary>
		private bool IsInvalidUserMessage(string message) {
			// The first message is matched whole and case-insensitively, and the second by a
			// case-sensitive prefix. Callers reset userID to 0 when this returns true, which
			// forces a fresh login.
			return !String.IsNullOrEmpty(message) &&
				(String.Compare(message, "Unknown user name or incorrect password.", true) == 0 ||
				message.StartsWith("Please use the email "));
		}
		#endregion

		#region Search Logic

		/// <summary>
		/// The getter trims the combo text, while the setter stores ForumUtils.NormalizeKeywords
		/// output.
		/// </summary>
		private string Keywords {
			get { return cbxKeywords.Text.Trim(); }
			set { cbxKeywords.Text = ForumUtils.NormalizeKeywords(value); }
		}

		/// <summary>
		/// Keywords of the search whose results are currently bound, kept in gvSearch.Tag. It
		/// returns an empty string when nothing or a non-string is stored.
		/// </summary>
		private string CurrentKeywords {
			get {
				if (gvSearch.Tag == null || !(gvSearch.Tag is string))
					return string.Empty;
				return gvSearch.Tag as string; 
			}
			set {
				gvSearch.Tag = value; 
			}
		}

		private void edtKeywords_TextChanged(object sender, EventArgs e) {
			CheckControls();
		}

		/// <summary>
		/// Returns a row only when exactly one grid row is selected and a data source is bound;
		/// otherwise null.
		/// </summary>
		private ForumSearchResultsDataSet.RawResultsRow SearchRow {
			get {
				if (gvSearch.DataSource != null && gvSearch.SelectedRows.Count == 1) {
					return ((gvSearch.SelectedRows[0].DataBoundItem as DataRowView).Row as ForumSearchResultsDataSet.RawResultsRow);
				}
				return null;
			}
		}

		/// <summary>
		/// Null when no node is selected or the selected node's Tag is not a forum row, as with the
		/// "Loading topics..." placeholder whose Tag is null.
		/// </summary>
		private ForumSearchResultsDataSet.ForumListRow ListSelectedForum {
			get {
				if (trvForums.SelectedNode != null && trvForums.SelectedNode.Tag is DataRow) {
					DataRow row = trvForums.SelectedNode.Tag as DataRow;
					if (row != null && row is ForumSearchResultsDataSet.ForumListRow)
						return row as ForumSearchResultsDataSet.ForumListRow;
				}
				return null;
			}
		}

		/// <summary>
		/// -1 stands for no forum. UpdateTopicBindings compares topic ForumId values against it, so
		/// -1 hides every topic.
		/// </summary>
		private int ListSelectedForumID {
			get {
				var f = ListSelectedForum;
				if (f != null)
					return f.ForumId;
				return -1;
			}
		}

		
		private bool ForumListSelected {
			get { return tabLeft.SelectedTab == pageForums; }
		}

		private bool SearchSelected {
			get { return tabLeft.SelectedTab == pageSearchResults; }
		}

		/// <summary>
		/// Recomputes enabled and visible states from the active tab, the selections, the editor
		/// contents and the login state. A search-grid row counts only while the results tab is
		/// active, and a tree row only while the forums tab is active.
		/// </summary>
		private void CheckControls() {
			// At least three characters: "abc" enables the button, "ab" does not.
			btnSearch.Enabled = Keywords.Length > 2;

			ForumSearchResultsDataSet.RawResultsRow selected = SearchSelected ? SearchRow : null;
			DataRow topicSelected = ForumListSelected ? SelectedTopicsDataRow : null;
			DataRow forumSelected = ListSelectedForum;
			pnlTopic.Enabled = tbrTopic.Enabled = (selected != null || topicSelected != null);

			btnGotoTopic.Enabled = !String.IsNullOrEmpty(btnGotoTopic.Tag as String);
			btnGotoForum.Enabled = trvForums.SelectedNode != null;
			lblStatusForums.Visible = ForumListSelected;
			lblStatusSearch.Visible = SearchSelected;

			btnSyncTOC.Visible = selected != null;
			mnuRefreshForum.Enabled = ListSelectedForum != null;
			mnuRefreshTopic.Enabled = topicSelected != null;

			btnCreateTopic.Enabled = forumSelected != null;
			btnReply.Enabled = ((topicSelected != null || selected != null) && !ReplyVisible);
			// TrimEnd(null) trims whitespace, so a subject or body of only spaces or newlines
			// keeps Post disabled.
			ctlEditTopic1.PostEnabled = ((topicSelected != null || selected != null) &&
				ctlEditTopic1.Subject.TrimEnd(null).Length > 0 && ctlEditTopic1.BodyRaw.TrimEnd(null).Length > 0);

			// Edit and Delete appear only on the forums tab, for a logged-in user who wrote the
			// previewed post.
			btnEdit.Visible = (userID > 0) && (topicSelected != null) && CurrentPreview != null && CurrentPreview.AuthorID == userID;
			btnDelete.Visible = btnEdit.Visible;

			btnSubscribeForum.Enabled = !(forumSelected == null);
			btnSubscribeTopic.Enabled = !(topicSelected == null);

			// When disabled, the button shows a neutral caption. UpdateSubscriptionButtonText sets
			// "Subscribe" or "Unsubscribe" once there is a selection.
			if (!btnSubscribeForum.Enabled)
				btnSubscribeForum.Text = "Subscription";

			if (!btnSubscribeTopic.Enabled)
				btnSubscribeTopic.Text = "Subscription";
		}

		/// <summary>
		/// Logs in, fetches the whole forum list and rebuilds the forum tree. Topics are not
		/// fetched here; each forum node gets a placeholder that loads them on first select or
		/// expand.
		/// </summary>
		private void LoadForums() {
			if (Login())
				try {
					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						int format = 0;
						byte[] result = null;
						ArrayOfString keys = null;
						ArrayOfString values = null;
						string errorMessage = string.Empty;
						if (service.GetForums(ForumCreds.UserID, ForumCreds.Password, (int)BaseConfig.TargetApp, null, null, out format, out result, out keys, out values, out errorMessage)) {
							string resultsString = ProcessFormattedResult(result, (DataFormat)format);
							DataTable dt = ResultsStringToTable(resultsString);
							// Cached forums are cleared before the new list is copied in.
							ds.ClearForums();
							LoadTableFromResults(dt, ds.ForumList);
							BindForums();
						} else
							throw new ApplicationException(errorMessage);
					}

				} catch (Exception ex) {
					Log.error(ex);
					Utilities.ShowErrorDefault("Error reading a list of forums from the server.\r\n\r\nThe error was: {0}", ex.Message);
					// A rejected login message clears userID, so the next action prompts again.
					if (IsInvalidUserMessage(ex.Message))
						userID = 0;
				}
		}


		/// <summary>Proceed with search request via web service. 
		/// Authentication must be present. Search keywords must be longer than 2 characters</summary>
		private void btnSearch_Click(object sender, EventArgs e) {
			// Adds the keywords to the MRU list before logging in, so an attempted search is
			// remembered even if login fails. The service call is asynchronous; its completion
			// handler loads the results into ds.RawResults, binds the grid and refreshes the
			// preview.
			if (Keywords.Length > 2) {
				Config.Cfg.MRUForumSearch.Add(Keywords);
				if (Login()) {
					ForumIngegrationSoapClient service = null;
					try {
						// Closed when the answer is in, not on leaving the block: Mono's client aborts a call still under way when closed.
						service = new ForumIngegrationSoapClient();
						tabLeft.SelectedTab = pageSearchResults;
						// The handler closes the client that raised it before touching the
						// results.
						service.SearchCompleted += new EventHandler<SearchCompletedEventArgs>(delegate(object snd, SearchCompletedEventArgs evt) {
							((ForumIngegrationSoapClient)snd).Close();
							if (evt.Error == null) {
								try {
									// Null results mean no matches: the "No topics found" box is
									// shown and the counter reset.
									if (evt.results != null) {
										string resultsString = ProcessFormattedResult(evt.results, (DataFormat)evt.format);
										DataTable dt = ResultsStringToTable(resultsString);
										LoadTableFromResults(dt, ds.RawResults);
										// UserState is the last SearchAsync argument, the keywords
										// as they were when the request started. CurrentKeywords
										// therefore matches the bound results even if the box was
										// edited in the meantime.
										CurrentKeywords = evt.UserState as String;
										gvSearch.DataSource = ds.RawResults;
										// The preview is forced, because the same row object can
										// stay selected across searches.
										UpdatePreview(true);
										lblStatusSearch.Text = String.Format("{0} matches found.", evt.matchCount);
									} else {
										MethodInvoker del = delegate() {
											MessageBox.Show(this,
												"No topics found.", BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
										};
										Invoke(del);
										lblStatusSearch.Text = "0 matches found.";
									}
								} catch (Exception ex) {
									Log.error(ex);
									MethodInvoker del = delegate() {
										MessageBox.Show(this, ex.Message, BaseConfig.FullAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
									};
									Invoke(del);
								}
							} else {
								Log.error(evt.Error);
								MethodInvoker del = delegate() {
									MessageBox.Show(this, 
										evt.Error.Message, 
										BaseConfig.FullAppName, 
										MessageBoxButtons.OK, MessageBoxIcon.Error);
								};
								Invoke(del);
							}
						});

						lblStatusSearch.Text = "Searching...";
						service.SearchAsync(ForumCreds.UserID,
							ForumCreds.Password, (int)BaseConfig.TargetApp, Keywords, MatchType, SearchFields,
							0, 1000, true, null, null, Keywords);
					} catch (Exception ex) {
						Log.error(ex);
						Utilities.ShowErrorDefault(ex.Message);
						if (IsInvalidUserMessage(ex.Message))
							userID = 0;
					}
				}
			}
		}

		/// <summary>
		/// Reader settings used for all server XML: DTD processing is prohibited, so a document
		/// with a DOCTYPE makes ReadXml throw, and a null XmlResolver means no external resources
		/// are fetched.
		/// </summary>
		private static XmlReaderSettings CreateSafeXmlSettings() {
			return new XmlReaderSettings() {
				DtdProcessing = DtdProcessing.Prohibit,
				XmlResolver = null
			};
		}

		/// <summary>
		/// ReadXml infers the columns from the XML, so the returned table is untyped and is then
		/// copied into a typed table by LoadTableFromResults.
		/// </summary>
		private static DataTable ResultsStringToTable(string resultsString) {
			DataTable dt = new DataTable();
			using (StringReader reader = new StringReader(resultsString))
			using (XmlReader xmlReader = XmlReader.Create(reader, CreateSafeXmlSettings())) {
				dt.ReadXml(xmlReader);
			}
			return dt;
		}

		/// <summary>
		/// Convenience overload that clears the destination first, used where a response replaces a
		/// whole table.
		/// </summary>
		private static void LoadTableFromResults(DataTable sourceTable, DataTable destTable) {
			LoadTableFromResults(sourceTable, destTable, true);
		}

		/// Want to keep types designtime defined, while compiled API changes
		/// so loading needs to use column names, not column ordinals
		private static void LoadTableFromResults(DataTable sourceTable, DataTable destTable, bool clearTarget) {
			// Columns are matched by name. Source columns missing from the destination are
			// dropped, and destination columns missing from the source keep their defaults.
			// Example: source [Subject, Extra, TopicId] into a destination with TopicId at 0 and
			// Subject at 3 maps {0→3, 2→0}, and Extra is ignored.
			Dictionary<int, int> mapColumns = new Dictionary<int, int>();
			for (int i = 0; i < sourceTable.Columns.Count; i++) {
				DataColumn column = sourceTable.Columns[i];
				if (destTable.Columns.Contains(column.ColumnName))
					mapColumns[column.Ordinal] = destTable.Columns.IndexOf(column.ColumnName);
			}

			// BeginLoadData suspends notifications, index maintenance and constraints while rows
			// are added in bulk. With clearTarget false, rows are appended; callers then remove
			// the stale rows themselves first.
			destTable.BeginLoadData();
			if (clearTarget)
				destTable.Clear();
			foreach (DataRow sourceRow in sourceTable.Rows) {
				DataRow destRow = destTable.NewRow();
				foreach (DataColumn sourceColumn in sourceTable.Columns) {
					if (mapColumns.ContainsKey(sourceColumn.Ordinal))
						destRow[mapColumns[sourceColumn.Ordinal]] = sourceRow[sourceColumn];
				}
				destTable.Rows.Add(destRow);
			}
			destTable.EndLoadData();
			// Committing marks the loaded rows unchanged, so later AcceptChanges calls elsewhere
			// only concern local edits.
			destTable.AcceptChanges();
		}

		/// <summary>
		/// Plain input is decoded as UTF-8. Gzip input is inflated through SharpZipLib in 4096-byte
		/// chunks and then decoded. Any other format value leaves the result as an empty string.
		/// </summary>
		private static string ProcessFormattedResult(byte[] results, DataFormat format) {
			string result = string.Empty;
			switch (format) {
				case DataFormat.Plain:
					result = Encoding.UTF8.GetString(results);
					break;
				case DataFormat.Gzip:
					using (MemoryStream inStream = new MemoryStream(results))
					using (GZipInputStream gzipStream = new GZipInputStream(inStream)) {
						int read = 0;
						byte[] buffer = new byte[4096];
						using (MemoryStream outStream = new MemoryStream()) {
							while ((read = gzipStream.Read(buffer, 0, buffer.Length)) > 0) {
								outStream.Write(buffer, 0, read);
							}
							outStream.Flush();
							// GetBuffer can be longer than the written data, so the decode is
							// bounded by Length.
							result = Encoding.UTF8.GetString(outStream.GetBuffer(), 0, (int)outStream.Length);
						}
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// Enter starts the search through PerformClick, which does nothing while the button is
		/// disabled for short keywords.
		/// </summary>
		private void edtKeywords_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return)
				btnSearch.PerformClick();
		}
		#endregion

		#region layout / uplayout
		/// <summary>
		/// Focus failures are ignored on purpose; putting the cursor in the keyword box is not
		/// essential.
		/// </summary>
		private void frmForums_Shown(object sender, EventArgs e) {
			try {
				cbxKeywords.Focus();
			} catch { }
		}

		/// <summary>
		/// Sets the splitter at size / proportion along the split axis. Example: a horizontal split
		/// of height 422 with proportion 2 gets distance 211. A zero size is skipped, since a
		/// splitter distance of 0 would be invalid.
		/// </summary>
		private void MoveSplitterToMid(SplitContainer split, int proportion) {
			int width = split.Orientation == Orientation.Vertical ? split.Width : split.Height;
			if (width > 0)
				split.SplitterDistance = width / proportion;
		}

		/// <summary>
		/// Vertical layout puts the tree tabs to the left of the preview and stacks forums above
		/// topics. Horizontal swaps every orientation. The choice is saved to Config.
		/// </summary>
		private bool LayoutVertical {
			get { return mnuViewLayoutVertical.Checked; }
			set {
				mnuViewLayoutVertical.Checked = value;
				mnuViewLayoutHorizontal.Checked = !value;
				splitContainer1.Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
				// The preview split always follows the inner forum/topic split's orientation.
				splitContainer2.Orientation = value ? Orientation.Horizontal : Orientation.Vertical;
				splitPreview.Orientation = splitContainer2.Orientation;
				MoveSplitterToMid(splitContainer1, 2);
				MoveSplitterToMid(splitContainer2, 3);
				MoveSplitterToMid(splitPreview, 2);
				Config.Cfg.ForumVerticalLayout = value;
			}
		}

		private void mnuViewLayoutVertical_Click(object sender, EventArgs e) {
			LayoutVertical = true;
		}

		private void mnuViewLayoutHorizontal_Click(object sender, EventArgs e) {
			LayoutVertical = false;
		}
		#endregion

		#region Preview + Search Details manipulation

		#region Params fetching 

		/// <summary>
		/// Reads a login parameter, falling back to defaultValue before the first login or when the
		/// key is missing.
		/// </summary>
		private string GetForumParam(string name, string defaultValue) {
			return GetDictionaryParam(forumParams, name, defaultValue);
		}

		/// <summary>
		/// TryGetValue sets result to null on a miss, so the default is reassigned explicitly.
		/// </summary>
		private string GetDictionaryParam(Dictionary<string, string> dictionary, string name, string defaultValue) {
			string result = defaultValue;
			if (dictionary == null || !dictionary.TryGetValue(name, out result))
				result = defaultValue;
			return result;
		}

		/// <summary>
		/// Server-supplied HTML wrapper for the preview. The default "%body%" shows the body
		/// unwrapped.
		/// </summary>
		private string BodyTemplate {
			get { return GetForumParam("topicTemplate", "%body%"); }
		}

		/// <summary>
		/// Guarantees a trailing slash. A missing parameter therefore yields "/".
		/// </summary>
		private string EmoticonsPath {
			get {
				string path = GetForumParam("EmoticonsPath", String.Empty);
				if (!path.EndsWith("/"))
					path = path + "/";
				return path;
			}
		}

		/// <summary>
		/// Only the image id goes into the query string; the portal and module ids are not part of
		/// the URL.
		/// </summary>
		private string GetImageUrl(int imageID, int portalID, int moduleID) {
			// Hand over image id to a provided endpoint
			return String.Format("{0}?imageid={1}", imageLoaderURL, imageID);
		}

		/// <summary>
		/// Pulls the number out of an image marker. It takes the text after the last colon and cuts
		/// it at the last ']' or '&amp;'. Example: "[IMAGE:42]" gives "42]", then 42;
		/// "&amp;#91;IMAGE:42&amp;#93;" gives "42&amp;#93;", cut at the '&amp;', also 42. No colon,
		/// a trailing colon, or an empty id such as "[IMAGE:]" returns -1.
		/// </summary>
		private int ExtractImageID(string image) {
			int result = -1;
			if (!String.IsNullOrEmpty(image)) {
				int colonpos = image.LastIndexOf(':');
				if (colonpos > -1 && (colonpos < image.Length - 1)) {
					string imageId = image.Substring(colonpos + 1);
					colonpos = imageId.LastIndexOfAny(new char[] { ']', '&' });
					if (colonpos > 0) {
						imageId = imageId.Remove(colonpos);
						int.TryParse(imageId, out result);
					}
				}
			}
			return result;
		}

		#endregion

		#region Preview driving
		/// <summary>
		/// Grid selection drives the preview only while the results tab is active, so rebinding the
		/// grid does not disturb a tree preview.
		/// </summary>
		private void gvSearch_SelectionChanged(object sender, EventArgs e) {
			if (SearchSelected)
				UpdatePreview();
		}

		private void UpdatePreview() {
			UpdatePreview(false);
		}

		/// <summary>
		/// Resets every header field and the browser, and drops CurrentPreview, which hides Edit
		/// and Delete.
		/// </summary>
		private void ClearPreview() {
			lblSubject.Text = String.Empty;
			lblForumName.Text = String.Empty;
			lblAuthor.Text = String.Empty;
			lblStatus.Text = String.Empty;
			pbxTopicIcon.Image = null;
			toolTip1.SetToolTip(pbxTopicIcon, String.Empty);
			lblCreatedDate.Text = String.Empty;
			btnGotoTopic.Tag = String.Empty;
			browser.DocumentText = String.Empty;
			CurrentPreview = null;
		}

		/// <summary>
		/// Saves the open editor's text as a draft for the outgoing post and closes the editor. It
		/// then rebuilds the header, CurrentPreview and browser body from the active tab's
		/// selection, reopens the editor if the new post has a draft, and refreshes both
		/// subscription captions. force only affects search rows, which otherwise skip the browser
		/// reload when the same row stays selected.
		/// </summary>
		private void UpdatePreview(bool force) {
			btnGotoTopic.Tag = String.Empty;
			/// Saving draft
			if (ReplyVisible) 
				SaveDraft();
			CurrentPreview = null;
			ReplyVisible = false;
			CheckControls();

			/// Saving tag to the browser doesn't allow the refresh on control focus change
			/// so the body would not shift to the top when posting the reply
			DataRow oldTag = browser.Tag as DataRow;

			// The results tab and the forums tab are mutually exclusive sources; with neither, the
			// preview stays empty.
			if (SearchSelected) {
				var row = SearchRow;
				if (row != null) {
					browser.Tag = row;
					lblSubject.Text = row.Subject;
					lblForumName.Text = row.ForumName;
					lblAuthor.Text = row.DisplayName;
					// A null ReplyId marks a topic hit, whose status comes from the topic table;
					// other hits use reply statuses.
					lblStatus.Text = row.IsReplyIdNull() ? ForumUtils.GetTopicStatus(row.StatusId) : ForumUtils.GetReplyStatus(row.StatusId);

					string iconDescription = string.Empty;
					pbxTopicIcon.Image = ForumUtils.GetTopicImage(row.TopicIcon, out iconDescription);
					toolTip1.SetToolTip(pbxTopicIcon, iconDescription);

					lblCreatedDate.Text = row.DateCreated.ToLongDateString();

					btnGotoTopic.Tag = row.TopicURL;

					string body = row.Body;
					// Search hits carry no parent reply id, so ReplyToID is 0 and any draft for
					// this preview is keyed accordingly.
					CurrentPreview = new ReplyInfo(row.PortalId, row.ModuleId, row.ForumId, row.TopicId, row.IsReplyIdNull() ? 0 : row.ReplyId, 0, 
						row.AuthorId, row.ForumName, row.Subject, body);

					/// Highlihting keyword occurences Note: this is NOT "search term", there usually are different
					/// search terms in data behind results. This must be data, originally input by user
					string pattern = RegexUtils.EscapeRegexString(Keywords);
					/// <remarks>Polishing highlighted results: 
					/// * if match type is exact phrase do nothing
					/// * all other cases preferably highlight server tokenized results</remarks>
					if (MatchType != 2) {
						// Example: CurrentKeywords "Grid grid sort" becomes the distinct set
						// {"grid", "sort"}, which RegexUtils joins into one pattern. An empty set
						// keeps the escaped whole-phrase pattern.
						var usedKeywords = CurrentKeywords.ToLower().Split(" \t\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Distinct();
						if (usedKeywords != null && usedKeywords.Count() > 0)
							pattern = RegexUtils.JoinRegexStrings(usedKeywords);
					}

					try {
						// Each case-insensitive match is wrapped in a yellow span. If the pattern
						// fails, the error is logged and the body stays unhighlighted.
						body = Regex.Replace(body, pattern, m => (String.Format("<span style=\"background-color:yellow\">{0}</span>", m)), RegexOptions.IgnoreCase);
					} catch (Exception ex) {
						Log.error(ex);
					}

					// Reloading only on force, a first preview, or a different row keeps the
					// document, and its scroll position, when the same row is re-previewed.
					if (force || oldTag == null || !object.ReferenceEquals(oldTag, row)) 
						SetPreviewBody(body, row.PortalId, row.ModuleId);
				}
			} else if (ForumListSelected) {
				DataRow selected = SelectedTopicsDataRow;
				if (selected != null) {
					// Tree nodes are either topics or replies. Replies reach the forum name and
					// the go-to URL through their parent topic row, and show no topic icon.
					if (selected is ForumSearchResultsDataSet.ForumTopicsRow) {
						ForumSearchResultsDataSet.ForumTopicsRow topic = selected as ForumSearchResultsDataSet.ForumTopicsRow;
						lblSubject.Text = topic.Subject;
						lblForumName.Text = topic.ForumListRow.ForumName;
						lblAuthor.Text = topic.Author;
						lblStatus.Text = ForumUtils.GetTopicStatus(topic.StatusId);

						string iconDescription = string.Empty;
						pbxTopicIcon.Image = ForumUtils.GetTopicImage(topic.TopicIcon, out iconDescription);
						toolTip1.SetToolTip(pbxTopicIcon, iconDescription);

						lblCreatedDate.Text = topic.DateCreated.ToLongDateString();
						btnGotoTopic.Tag = topic.TopicURL;

						string body = topic.Body;
						CurrentPreview = new ReplyInfo(topic.ForumListRow.PortalId, topic.ForumListRow.ModuleId, topic.ForumId, 
							topic.TopicId, 0, 0, topic.AuthorId, topic.ForumListRow.ForumName, topic.Subject, body);
						SetPreviewBody(body, topic.ForumListRow.PortalId, topic.ForumListRow.ModuleId);
					} else if (selected is ForumSearchResultsDataSet.TopicRepliesRow) {
						// The reply's own ReplyToId is kept, so a draft or reply made here targets
						// this reply.
						ForumSearchResultsDataSet.TopicRepliesRow reply = selected as ForumSearchResultsDataSet.TopicRepliesRow;
						lblSubject.Text = reply.Subject;
						lblForumName.Text = reply.ForumTopicsRow.ForumListRow.ForumName;
						lblAuthor.Text = reply.Author;
						lblStatus.Text = ForumUtils.GetReplyStatus(reply.StatusId);
						pbxTopicIcon.Image = null;
						toolTip1.SetToolTip(pbxTopicIcon, String.Empty);

						lblCreatedDate.Text = reply.DateCreated.ToLongDateString();
						btnGotoTopic.Tag = reply.ForumTopicsRow.TopicURL;

						string body = reply.Body;
						CurrentPreview = new ReplyInfo(reply.ForumTopicsRow.ForumListRow.PortalId, reply.ForumTopicsRow.ForumListRow.ModuleId, 
							reply.ForumTopicsRow.ForumId, reply.TopicId, reply.ReplyId, reply.ReplyToId, reply.AuthorId, 
							reply.ForumTopicsRow.ForumListRow.ForumName, reply.Subject, body);
						SetPreviewBody(body, reply.ForumTopicsRow.ForumListRow.PortalId, reply.ForumTopicsRow.ForumListRow.ModuleId);
					}
				}
			}

			if (CurrentPreview == null) {
				/// Undefined state
				ClearPreview();
			} else {
				// The topic subscription is looked up by portal, module, forum and topic, and the
				// button caption follows it.
				var subscriptionStatus = ds.GetSubscriptionStatus(CurrentPreview.PortalID,
						CurrentPreview.ModuleID, CurrentPreview.ForumID, CurrentPreview.TopicID);
				UpdateSubscriptionButtonText(subscriptionStatus, btnSubscribeTopic);

				// The draft key includes ReplyToID, so a topic seen in search results and the same
				// topic in the tree share a draft only when both have ReplyToID 0.
				var draft = CurrentDraft;
				if (draft != null) {
					/// If draft for the current topic/reply exists, "Reply" control is shown
					ReplyVisible = true;
					ctlEditTopic1.Subject = draft.Subject;
					ctlEditTopic1.BodyRaw = draft.Body;
					ctlEditTopic1.Status = draft.StatusId;
					ctlEditTopic1.TopicIcon = draft.TopicIcon;
				}
			}

			// The forum caption is refreshed whenever a forum is selected in the tree, whichever
			// tab is active.
			var selectedForm = ListSelectedForum;
			if (selectedForm != null) {
				var subscriptionStatus = ds.GetSubscriptionStatus(selectedForm.PortalId, selectedForm.ModuleId, selectedForm.ForumId);
				UpdateSubscriptionButtonText(subscriptionStatus, btnSubscribeForum);
			}

			CheckControls();
		}

		/// <summary>
		/// Stores the status in the button's Tag, where PrepareSubsriptionMenu reads it. Any of the
		/// three real types shows "Unsubscribe" and names the type in the tooltip; anything else
		/// shows "Subscribe". Both buttons borrow their images from the topic menu items.
		/// </summary>
		private void UpdateSubscriptionButtonText(ForumSearchResultsDataSet.SubscriptionTypes type, ToolStripDropDownButton button) {
			button.Tag = type;
			switch (type) {
				case ForumSearchResultsDataSet.SubscriptionTypes.ImmediateNotification:
				case ForumSearchResultsDataSet.SubscriptionTypes.DailyDigest:
				case ForumSearchResultsDataSet.SubscriptionTypes.WeeklyDigest:
					button.Text = "Unsubscribe";
					button.Image = mnuUnsubscribeTopic.Image;
					button.ToolTipText = string.Format("Unsubscribe or change email notification options.\r\nCurrent subscription status: {0}", type);
					break;
				default:
					button.Text = "Subscribe";
					button.Image = mnuSubscribeImmediateTopic.Image;
					button.ToolTipText = "Subscribe to receive email notifications";
					break;
			}
		}

		/// <summary>
		/// Turns a stored post body into preview HTML. It expands image markers, points
		/// root-relative src attributes at the site host, turns entity-escaped angle brackets and
		/// escaped square brackets into real tags, and wraps the result in BodyTemplate. It returns
		/// the transformed body.
		/// </summary>
		private string SetPreviewBody(string body, int portalId, int moduleId) {
			if (portalId > -1 && moduleId > 0) {
				// Image markers are expanded only with a usable portal and module: portalId of 0
				// or more and moduleId above 0. The pattern also matches the escaped
				// "&#91;IMAGE:n&#93;" form, so this must run before the bracket decoding below.
				body = Regex.Replace(body, @"\[IMAGE:[0-9]*\]|&#91;IMAGE:[0-9]*&#93;", delegate(Match match) {
					int imgId = ExtractImageID(match.ToString());
					string fn = GetImageUrl(imgId, portalId, moduleId);
					return String.Format("<img src=\"{0}\" border=\"0\"/>", fn);
				}, RegexOptions.IgnoreCase);
			}

			// Example: a source attribute starting "src='/img/a.gif" gets the host inserted after
			// its first five characters "src='". Matches of five characters or fewer are returned
			// unchanged.
			body = Regex.Replace(body, "src='/.[^']*", delegate(Match match) {
				string result = match.ToString();
				if (result.Length > 5) {
					result = result.Insert(5, "http://www.nordemex.com");
					return result;
				}
				return result;
			}, RegexOptions.IgnoreCase);

			// Square-bracket entities become angle brackets as well, so markup stored as [tag]
			// renders as <tag>.
			body = Regex.Replace(body, "&lt;", "<", RegexOptions.IgnoreCase);
			body = Regex.Replace(body, "&gt;", ">", RegexOptions.IgnoreCase);
			body = Regex.Replace(body, "&#91;", "<", RegexOptions.IgnoreCase);
			body = Regex.Replace(body, "&#93;", ">", RegexOptions.IgnoreCase);

			// The template's %body% placeholder receives the finished body, and the browser
			// renders it.
			browser.DocumentText = BodyTemplate.Replace("%body%", body);
			return body;
		}
		#endregion
		#endregion

		#region Forums Tree
		/// <summary>
		/// Top-level forums are those whose ParentForumId is null or not positive, added in name
		/// order; each one recursively adds its children.
		/// </summary>
		private void BindForums() {
			trvForums.Nodes.Clear();
			if (ds != null) {
				// The query filters ds.ForumList in place; an empty list leaves the tree empty.
				var parentForums = ds.ForumList.Where(r => r.IsParentForumIdNull() || r.ParentForumId <= 0).OrderBy(r => r.ForumName);
				if (parentForums != null && parentForums.Count() > 0) {
					foreach (var forum in parentForums)
						BindForumsRecursively(forum, null);
				}
			}
		}

		/// <summary>
		/// Adds one forum node under parentNode, or at the root when parentNode is null. It tags
		/// the node with its row and gives it image 1 and the forum description as tooltip. Then it
		/// recurses into the child forums in name order.
		/// </summary>
		private void BindForumsRecursively(ForumSearchResultsDataSet.ForumListRow row, TreeNode parentNode) {
			TreeNode forumNode = parentNode == null ? trvForums.Nodes.Add(row.ForumName) : parentNode.Nodes.Add(row.ForumName);
			forumNode.Tag = row;
			forumNode.ImageIndex = forumNode.SelectedImageIndex = 1;
			forumNode.ToolTipText = row.ForumDesc;

			/// Add "loading..." node for on demand population
			forumNode.Nodes.Add("Loading topics...");
			// Child forums are added after the placeholder, so the placeholder is the node's first
			// child. GetNodeNeedsDataIndicatorNode finds it by its null Tag, since forum nodes
			// always carry a row.
			var nestedForums = ds.ForumList.Where(r => !r.IsParentForumIdNull() && (r.ParentForumId == row.ForumId)).OrderBy(r => r.ForumName);
			if (nestedForums != null && nestedForums.Count() > 0) {
				foreach (var forum in nestedForums)
					BindForumsRecursively(forum, forumNode);
			}
		}
		#endregion

		#region Topic tree expansion
		/// <summary>
		/// Only absolute http or https addresses are opened; any other stored value is ignored.
		/// </summary>
		private void btnGotoTopic_Click(object sender, EventArgs e) {
			string url = btnGotoTopic.Tag as string;
			if (!String.IsNullOrEmpty(url)) {
				if (url.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
						url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
					frmMain.NavigateToURL(url,
						"Unable to navigate to the topic. The error message was {0}",
						"Error opening external URL", this);
			}
		}

		/// <summary>
		/// The forum list is fetched on the first switch to the forums tab, and the preview is
		/// forced so it follows the new tab's selection.
		/// </summary>
		private void tabLeft_SelectedIndexChanged(object sender, EventArgs e) {
			CheckControls();
			if (!SearchSelected && trvForums.Nodes.Count == 0) 
				LoadForums();
			UpdatePreview(true);
		}

		/// <summary>
		/// Selecting a forum whose topics are not yet loaded fetches them first, and the selection
		/// is cancelled if that fails. The topic tree is rebound so newly loaded topics appear.
		/// </summary>
		private void trvForums_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
			TreeNode needsDataIndicatorNode = GetNodeNeedsDataIndicatorNode(e.Node);
			if (needsDataIndicatorNode != null) 
				e.Cancel = !GetForumTopics(e.Node);
			if (!e.Cancel) {
				// Bind current folder topics
				UpdateTopicBindings(true);
			}
		}

		/// <summary>
		/// The editor is closed before the preview rebuild, and the topic nodes are refiltered to
		/// the newly selected forum without rebinding.
		/// </summary>
		private void trvForums_AfterSelect(object sender, TreeViewEventArgs e) {
			ReplyVisible = false;
			UpdateTopicBindings(false);
			UpdatePreview();
		}

		/// <summary>
		/// Expansion follows the same lazy topic loading as selection and is cancelled when loading
		/// fails.
		/// </summary>
		private void trvForums_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
			TreeNode needsDataIndicatorNode = GetNodeNeedsDataIndicatorNode(e.Node);
			if (needsDataIndicatorNode != null)
				e.Cancel = !GetForumTopics(e.Node);
			if (!e.Cancel) {
				// Bind current folder topics
				UpdateTopicBindings(true);
			}
		}

		private void trvForums_AfterExpand(object sender, TreeViewEventArgs e) {
			UpdateTopicBindings(false);
		}

		/// <summary>
		/// Returns true when the node may proceed. Traced cases: no placeholder gives true; a forum
		/// row that loads gives true and removes the placeholder; a load exception gives false and
		/// keeps the placeholder, so the next attempt retries; a non-forum row gives false. A null
		/// Tag gives true.
		/// </summary>
		private bool GetForumTopics(TreeNode node) {
			bool result = false;
			TreeNode needsDataIndicatorNode = GetNodeNeedsDataIndicatorNode(node);
			if (needsDataIndicatorNode != null) {
				DataRow tagRow = node.Tag as DataRow;
				result = tagRow != null;
				/// For multiple parent levels (forum-in-forum) nodes only
				/// lazily fetch topics, not nested forums
				if (tagRow is ForumSearchResultsDataSet.ForumListRow) {
					try {
						LoadTopics(tagRow as ForumSearchResultsDataSet.ForumListRow);
						result = false;
						needsDataIndicatorNode.Remove();
					} catch (Exception ex) {
						Log.error(ex);
						Utilities.ShowErrorDefault(ex.Message);
						result = true;
					}
				}
			}
			return !result;
		}

		/// <summary>
		/// Returns the first direct child with a null Tag, the "Loading topics..." placeholder, or
		/// null.
		/// </summary>
		private static TreeNode GetNodeNeedsDataIndicatorNode(TreeNode parentNode) {
			foreach (TreeNode child in parentNode.Nodes)
				if (child.Tag == null) 
					return child;
			return null;
		}

		/// <summary>
		/// Fetches a topic's replies and appends them to ds.TopicReplies, which holds replies of
		/// every loaded topic. It throws ApplicationException with the server's message on failure;
		/// callers catch it.
		/// </summary>
		private void LoadReplies(ForumSearchResultsDataSet.ForumTopicsRow parentRow, bool clearReplies) {
			if (parentRow != null && Login()) {
				using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
					int format = 0;
					byte[] result = null;
					ArrayOfString keys = null;
					ArrayOfString values = null;
					string errorMessage = string.Empty;
					if (service.GetTopicReplies(ForumCreds.UserID, ForumCreds.Password, (int)BaseConfig.TargetApp, parentRow.TopicId, null, null, out format, out result, out keys, out values, out errorMessage)) {
						string resultsString = ProcessFormattedResult(result, (DataFormat)format);
						DataTable dt = ResultsStringToTable(resultsString);
						// Every returned row is stamped with the parent TopicId, which ties it to
						// the topic row in the dataset.
						dt.Columns.Add("TopicId", typeof(int));
						foreach (DataRow row in dt.Rows)
							row["TopicId"] = parentRow.TopicId;
						dt.AcceptChanges();

						// With clearReplies, this topic's cached replies are removed first, so a
						// refresh does not duplicate rows.
						if (clearReplies) 
							ds.ClearTopicReplies(parentRow, true, false);
						LoadTableFromResults(dt, ds.TopicReplies, false);
					} else
						throw new ApplicationException(errorMessage);
				}
			}
		}

		/// <summary>
		/// Fetches one forum's topics, stamps them with its ForumId, replaces that forum's cached
		/// topics and appends them to ds.ForumTopics. It throws on service failure.
		/// </summary>
		private void LoadTopics(ForumSearchResultsDataSet.ForumListRow parentRow) {
			if (parentRow != null && Login()) {
				using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
					int format = 0;
					byte[] result = null;
					ArrayOfString keys = null;
					ArrayOfString values = null;
					string errorMessage = string.Empty;
					if (service.GetForumTopics(ForumCreds.UserID, ForumCreds.Password, (int)BaseConfig.TargetApp, 
						parentRow.ModuleId, parentRow.ForumId, null, null, out format, out result, out keys, out values, out errorMessage)) {
						string resultsString = ProcessFormattedResult(result, (DataFormat)format);
						DataTable dt = ResultsStringToTable(resultsString);
						dt.Columns.Add("ForumId", typeof(int));
						foreach (DataRow row in dt.Rows)
							row["ForumId"] = parentRow.ForumId;
						dt.AcceptChanges();
						// Only this forum's topics are cleared; the append below keeps other
						// forums' topics.
						ds.ClearForum(parentRow.ForumId);
						LoadTableFromResults(dt, ds.ForumTopics, false);
					} else
						throw new ApplicationException(errorMessage);
				}
			}
		}
		
		#endregion

		#region Goto logic
		/// <summary>
		/// Opens the selected forum's URL in the browser when one exists.
		/// </summary>
		private void btnGotoForum_Click(object sender, EventArgs e) {
			var forum = ListSelectedForum;
			if (forum != null && !String.IsNullOrEmpty(forum.ForumURL)) {
				frmMain.NavigateToURL(forum.ForumURL,
					"Unable to navigate to the forum. The error message was {0}",
					"Error opening external URL", this);
			}
		}

		/// <summary>
		/// Depth-first search by ForumId. A node's children are searched only when the node itself
		/// does not match, and nodes without a forum row, such as placeholders, are skipped.
		/// </summary>
		private TreeNode FindForumNode(TreeNode parentNode, int forumID) {
			TreeNodeCollection container = parentNode == null ? trvForums.Nodes : parentNode.Nodes;
			foreach (TreeNode node in container) {
				if (node.Tag != null && node.Tag is DataRow && node.Tag is ForumSearchResultsDataSet.ForumListRow) 
					if ((node.Tag as ForumSearchResultsDataSet.ForumListRow).ForumId == forumID) {
						return node;
					} else {
						TreeNode nested = FindForumNode(node, forumID);
						if (nested != null)
							return nested;
					}
			}
			return null;
		}

		/// <summary>
		/// Matches top-level topic nodes by TopicId. With replyID 0 or less, the topic node itself
		/// is returned. Otherwise the topic's replies are loaded and expanded, and the reply is
		/// matched among the topic node's direct children by topic and reply id. It returns null
		/// when nothing matches.
		/// </summary>
		private UltraTreeNode FindTopicNode(UltraTreeNode parentNode, int topicID, int replyID) {
			TreeNodesCollection container = parentNode == null ? trvTopics.Nodes : parentNode.Nodes;
			foreach (UltraTreeNode node in container) {
				var nodeRow = GetDataRowFromNode(node);
				if (nodeRow is ForumSearchResultsDataSet.ForumTopicsRow) {
					if ((nodeRow as ForumSearchResultsDataSet.ForumTopicsRow).TopicId != topicID)
						continue;
					if (replyID <= 0)
						return node;

					// A collapsed topic first gets its replies fetched, so the child nodes exist
					// before the search.
					if (!node.Expanded)
						ExpandTopicReplies(node);

					// If the node is still collapsed after this, its children are not searched and
					// the loop moves on.
					node.ExpandAll(ExpandAllType.OnlyNodesWithChildren);
					if (node.Expanded)
						return FindTopicNode(node, topicID, replyID);
				} else if (replyID > 0 && nodeRow is ForumSearchResultsDataSet.TopicRepliesRow &&
						(topicID == (nodeRow as ForumSearchResultsDataSet.TopicRepliesRow).TopicId &&
						replyID == (nodeRow as ForumSearchResultsDataSet.TopicRepliesRow).ReplyId))
					return node;
			}
			return null;
		}

		/// <summary>
		/// Moves from a search hit to the same post in the forum tree. It needs forum and topic
		/// ids, loads the forum list if the tree is empty, and tries navigation a second time when
		/// the first GotoNode returns false.
		/// </summary>
		private void btnSyncTOC_Click(object sender, EventArgs e) {
			var row = SearchRow;
			if (row != null && !row.IsForumIdNull() && !row.IsTopicIdNull()) {
				tabLeft.SelectedTab = pageForums;
				if (trvForums.Nodes.Count == 0)
					LoadForums();
				if (!GotoNode(row.ForumId, row.TopicId, row.IsReplyIdNull() ? 0 : row.ReplyId))
					GotoNode(row.ForumId, row.TopicId, row.IsReplyIdNull() ? 0 : row.ReplyId);
			}
		}

		/// <summary>
		/// Selects the forum node, which through BeforeSelect loads its topics, then selects and
		/// scrolls to the topic or reply. It returns true when the forum node ended up selected and
		/// a requested reply was found. When the reply cannot be found, the topic is selected
		/// instead and the result is false.
		/// </summary>
		private bool GotoNode(int forumID, int topicID, int replyID) {
			bool result = false;
			if (trvForums.Nodes.Count > 0) {
				TreeNode forumNode = FindForumNode(null, forumID);
				if (forumNode != null) {
					// Changing SelectedNode fires BeforeSelect, which may cancel the selection if
					// topics fail to load; the check below then leaves the result false.
					if (trvForums.SelectedNode != forumNode) {
						trvForums.SelectedNode = forumNode;
						UpdateTopicBindings(true);
					}
					if (trvForums.SelectedNode == forumNode) {
						result = true;
						UltraTreeNode topicNode = FindTopicNode(null, topicID, replyID);
						// Fallback: the parent topic is selected even though the requested reply
						// was not found.
						if (topicNode == null && replyID > 0) {
							result = false;
							topicNode = FindTopicNode(null, topicID, 0);
						}
						if (topicNode != null) {
							tabLeft.SelectedTab = pageForums;
							topicNode.Selected = true;
							topicNode.BringCellIntoView(topicNode.Cells[0].Column);
						}
					}
				}
			}
			return result;
		}
		#endregion

		#region Refreshes

		/// <summary>
		/// The selected forum, topic and reply ids are captured before reloading, because
		/// LoadForums clears the tree and the cached rows. GotoNode then restores the selection.
		/// </summary>
		private void mnuRefreshAll_Click(object sender, EventArgs e) {
			int f = ListSelectedForumID;
			int t = SelectedTopic == null ? 0 : SelectedTopic.TopicId;
			int r = SelectedReply == null ? 0 : SelectedReply.ReplyId;
			try {
				LoadForums();
				tabLeft.SelectedTab = pageForums;
				GotoNode(f, t, r);
			} catch (Exception ex) {
				Log.error(ex);
				Utilities.ShowErrorDefault("Error reading a list of forums from the server.\r\n\r\nThe error was: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Reloads only the selected forum's topics and restores the selection. It does nothing
		/// unless a positive forum id is selected and its node is found.
		/// </summary>
		private void mnuRefreshForum_Click(object sender, EventArgs e)  {
			int f = ListSelectedForumID;
			int t = (SelectedTopic == null) ? 0 : SelectedTopic.TopicId;
			int r = (SelectedReply == null) ? 0 : SelectedReply.ReplyId;
			try {
				if (f > 0) {
					TreeNode dummy = FindForumNode(null, f);
					if (dummy != null) {
						tabLeft.SelectedTab = pageForums;
						LoadTopics(ListSelectedForum);
						UpdateTopicBindings(true);
						GotoNode(f, t, r);
					}
				}
			} catch (Exception ex) {
				Log.error(ex);
				Utilities.ShowErrorDefault("Error reading a list of topics from the server.\r\n\r\nThe error was: {0}", ex.Message);
				if (IsInvalidUserMessage(ex.Message))
					userID = 0;
			}
		}

		/// <summary>
		/// Reloads the replies of the selected topic, or of the parent topic when a reply is
		/// selected, and restores the selection.
		/// </summary>
		private void mnuRefreshTopic_Click(object sender, EventArgs e) {
			int f = ListSelectedForumID;
			int t = (SelectedTopic == null) ? 0 : SelectedTopic.TopicId;
			int r = (SelectedReply == null) ? 0 : SelectedReply.ReplyId;
			try {
				if (f > 0 && t > 0) {
					TreeNode dummy = FindForumNode(null, f);
					if (dummy != null) {
						UltraTreeNode topic = FindTopicNode(null, t, 0);
						if (topic != null) {
							tabLeft.SelectedTab = pageForums;
							// clearReplies is true, so the topic's old reply rows are dropped
							// before the fresh ones are appended.
							LoadReplies(SelectedTopic, true);
							GotoNode(f, t, r);
						}
					}
				}
			} catch (Exception ex) {
				Log.error(ex);
				Utilities.ShowErrorDefault("Error reading a list of replies from the server.\r\n\r\nThe error was: {0}", ex.Message);
				if (IsInvalidUserMessage(ex.Message))
					userID = 0;
			}
		}

		#endregion

		#region Preview / Reply / Edit

		/// <summary>
		/// The close button only hides the window, which keeps its state, cache and registration. A
		/// real close happens on application exit, Windows shutdown, owner closing, or when this
		/// window is the main form.
		/// </summary>
		private void frmForums_FormClosing(object sender, FormClosingEventArgs e) {
			if (e.CloseReason != CloseReason.ApplicationExitCall &&
				e.CloseReason != CloseReason.WindowsShutDown &&
				e.CloseReason != CloseReason.FormOwnerClosing &&
				!object.ReferenceEquals(Config.Cfg.MainForm, this)) {
				/// User closed the window using X - hide it instead.
				e.Cancel = true;
				Hide();
			} else
				WindowManager.RemoveWindow(this);
		}

		/// <summary>
		/// The draft for the previewed post, looked up by portal, reply-to id, topic, forum and
		/// module. It is null when nothing is previewed.
		/// </summary>
		private ForumSearchResultsDataSet.DraftsRow CurrentDraft {
			get {
				if (CurrentPreview != null && ds != null) {
					return ds.Drafts.FindByPortalIdReplyToIdTopicIdForumIdModuleId(CurrentPreview.PortalID,
						CurrentPreview.ReplyToID, CurrentPreview.TopicID, CurrentPreview.ForumID, CurrentPreview.ModuleID);
				} else
					return null;
			}
		}

		/// <summary>
		/// Backing field for CurrentPreview; UpdatePreview and ClearPreview replace it.
		/// </summary>
		private ReplyInfo currentPreviewInfo;
		private ReplyInfo CurrentPreview {
			get {
				return currentPreviewInfo;
			}
			set {
				currentPreviewInfo = value;
			}
		}

		/// <summary>Saves draft on closing or on reply closing</summary>
		private void SaveDraft() {
			// Deletes the draft when the editor is empty or still matches the previewed post's
			// subject and body; otherwise it adds or updates one. Example: after "Reply" the
			// subject becomes "RE: Foo" while the post's subject is "Foo", so a draft is kept even
			// with an empty body.
			if (CurrentPreview != null && ds != null) {
				var draft = CurrentDraft;
				string subject = ctlEditTopic1.Subject;
				string body = ctlEditTopic1.BodyRaw;
				bool allEmpty = string.IsNullOrEmpty(subject) && string.IsNullOrEmpty(body);
				// An editor with both fields empty always counts as unmodified, so clearing the
				// editor and calling SaveDraft removes the draft.
				bool modified = !allEmpty && (subject != CurrentPreview.Subject || body != CurrentPreview.Body);
				if (!modified || allEmpty) {
					if (draft != null) 
						draft.Delete();
				} else {
					if (draft == null)
						draft = ds.Drafts.AddDraftsRow(CurrentPreview.PortalID, CurrentPreview.ModuleID, CurrentPreview.ForumID,
							CurrentPreview.TopicID, CurrentPreview.ReplyToID, subject, String.Empty, body, ctlEditTopic1.Status, ctlEditTopic1.TopicIcon);
					else {
						draft.Subject = subject;
						draft.Body = body;
						draft.StatusId = ctlEditTopic1.Status;
						draft.TopicIcon = ctlEditTopic1.TopicIcon;
					}
				}
				ds.Drafts.AcceptChanges();
			}
		}

		/// <summary>
		/// Editor visibility is the collapsed state of the preview's lower panel. The splitter is
		/// locked while the editor is hidden, and every change re-runs CheckControls so Reply and
		/// Post follow.
		/// </summary>
		private bool ReplyVisible {
			get {
				return !splitPreview.Panel2Collapsed;
			}
			set {
				splitPreview.Panel2Collapsed = !value;
				splitPreview.IsSplitterFixed = !value;
				CheckControls();
			}
		}
		#endregion

		/// <summary>
		/// Forgets the session and blanks the saved password while keeping the user id, so the next
		/// Login opens the dialog. The tree, the dataset and the grid binding are cleared, and the
		/// forced preview then empties the header.
		/// </summary>
		private void mnuLogout_Click(object sender, EventArgs e) {
			userID = 0;
			CredentialsInfo creds = ForumCreds;
			if (creds != null) {
				creds.Password = string.Empty;
				ConnectionsConfig.Cfg.SaveCredentials();
			}

			trvForums.Nodes.Clear();

			ds.Clear();
			ds.AcceptChanges();

			gvSearch.DataSource = null;

			UpdatePreview(true);
		}

		#region Reply
		/// <summary>
		/// Prefills the editor for a reply. "RE: " is prepended unless the subject already starts
		/// with "re:" in any case, so "Build" becomes "RE: Build" while "Re: Build" is unchanged. A
		/// non-empty body is wrapped in a [quote] block followed by a blank line.
		/// </summary>
		private void SetReplyData(string subject, string body, int status, string icon) {
			ctlEditTopic1.Subject = (subject.StartsWith("re:", StringComparison.InvariantCultureIgnoreCase) ? string.Empty : "RE: ") + subject;
			if (!String.IsNullOrEmpty(body)) 
				ctlEditTopic1.Body = String.Format("[quote]\r\n{0}\r\n[/quote]\r\n\r\n", body);
			else
				ctlEditTopic1.Body = string.Empty;
		}

		/// <summary>
		/// Reads the status and topic icon from the active tab's selected row, passing -1 and an
		/// empty string to DatabaseUtils as the fallbacks.
		/// </summary>
		private void GetCurrentStatusAndIcon(out int status, out string icon) {
			var row = SearchSelected ? SearchRow : SelectedTopicsDataRow;
			status = DatabaseUtils.GetInt(row, "StatusId", -1);
			icon = DatabaseUtils.GetString(row, "TopicIcon", string.Empty);
		}

		/// <summary>
		/// Starts a blank reply using the subject shown in the header and moves focus into the
		/// body.
		/// </summary>
		private void mnuReply_Click(object sender, EventArgs e) {
			int status = -1; string icon = string.Empty;
			GetCurrentStatusAndIcon(out status, out icon);

			SetReplyData(lblSubject.Text, String.Empty, status, icon);
			ReplyVisible = true;
			ctlEditTopic1.FocusBody();
		}

		/// <summary>
		/// Same as a blank reply, but the previewed post's raw body is quoted.
		/// </summary>
		private void mnuReplyQuote_Click(object sender, EventArgs e) {
			int status = -1; string icon = string.Empty;
			GetCurrentStatusAndIcon(out status, out icon);
			SetReplyData(lblSubject.Text, CurrentPreview == null ? String.Empty : CurrentPreview.Body, status, icon);
			ReplyVisible = true;
			ctlEditTopic1.FocusBody();
		}

		/// <summary>
		/// Posts the editor contents as a reply to the previewed post. On success the reply is
		/// added to the cached topic's replies, either directly or by expanding the topic, which
		/// reloads the replies. The new reply is selected, the editor cleared, the draft removed
		/// and the editor hidden.
		/// </summary>
		private void PostReply_Click(object sender, EventArgs e) {
			if (CurrentPreview != null && Login()) {
				try {
					// The ids are captured up front because the GotoNode calls below change the
					// selection, and UpdatePreview then replaces CurrentPreview.
					int forumId = CurrentPreview.ForumID;
					int topicId = CurrentPreview.TopicID;
					int replyId = CurrentPreview.ReplyToID;

					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						int format = 0;
						byte[] result = null;
						string extraError = string.Empty;

						string body = ctlEditTopic1.Body;
						string subject = ctlEditTopic1.Subject;

						// Mandatory extras
						ArrayOfString sentExtraKeys = new ArrayOfString();
						ArrayOfString sentExtraValues = new ArrayOfString();
						// The status chosen in the editor is sent as the "topic_status" extra.
						sentExtraKeys.Add("topic_status");
						sentExtraValues.Add(ctlEditTopic1.Status.ToString()); 

						ArrayOfString recievedExtraKeys = null;
						ArrayOfString recievedExtraValues = null;

						if (service.CreateReply(ForumCreds.UserID, ForumCreds.Password,
							(int)BaseConfig.TargetApp, topicId, replyId, 
							subject, body,
							sentExtraKeys, sentExtraValues,
							out format, out result, out recievedExtraKeys, out recievedExtraValues, out extraError)) {
							// A successful call with a null result skips all local updates, and
							// the editor stays open.
							if (result != null) {
								string resultsString = ProcessFormattedResult(result, (DataFormat)format);
								DataTable dt = ResultsStringToTable(resultsString);
								if (dt.Rows.Count == 1) {
									DataRow row = dt.Rows[0];
									ForumSearchResultsDataSet.ForumTopicsRow topicRow = ds.ForumTopics.FindByTopicId(topicId);
									int replyID = DatabaseUtils.GetInt(row, "ReplyId", 0);
									if (topicRow != null) {
										// The cached count is raised so MyComparer and the expand
										// logic see that the topic has replies.
										topicRow.ReplyCount++;
										tabLeft.SelectedTab = pageForums;
										if (GotoNode(forumId, topicId, 0)) {
											// An expanded topic already shows its replies, so the
											// new row is added locally; a collapsed one is
											// expanded instead, which fetches the replies from the
											// server.
											if (SelectedTopicsNode.Expanded) {
												ds.TopicReplies.AddTopicRepliesRow(replyID, topicRow,
													DatabaseUtils.GetInt(row, "ReplyToId", 0),
													DatabaseUtils.GetInt(row, "ContentId", 0),
													DatabaseUtils.GetInt(row, "AuthorId", 0),
													DatabaseUtils.GetDateTime(row, "DateCreated", DateTime.Now),
													DatabaseUtils.GetDateTime(row, "DateUpdated", DateTime.Now),
													DatabaseUtils.GetString(row, "Author", String.Empty),
													DatabaseUtils.GetString(row, "Subject", subject),
													DatabaseUtils.GetString(row, "Summary", String.Empty),
													DatabaseUtils.GetString(row, "Body", body),
													DatabaseUtils.GetInt(row, "StatusId", -1));
												ds.TopicReplies.AcceptChanges();
												UpdateTopicBindings(true);
											} else {
												/// this will raise an expand event that will load replies
												/// (populated with just added reply)
												ExpandTopicReplies(SelectedTopicsNode);
											}
											GotoNode(forumId, topicId, replyID);
										}
									} else {
										tabLeft.SelectedTab = pageForums;
										GotoNode(forumId, topicId, 0);
										GotoNode(forumId, topicId, replyID);
									}
								}
								// Clearing the editor before SaveDraft makes it delete the draft,
								// because both fields are empty.
								ctlEditTopic1.Subject = string.Empty;
								ctlEditTopic1.Body = string.Empty;
								SaveDraft();

								ReplyVisible = false;
							}
						} else
							throw new ApplicationException(extraError);
					}
				} catch (Exception ex) {
					Log.error(ex);
					Utilities.ShowErrorDefault("Error creating a reply.\r\n\r\nThe error was: {0}", ex.Message);
					if (IsInvalidUserMessage(ex.Message))
						userID = 0;
				}
			}
		}

		private void ReplyBody_Modified(object sender, EventArgs e) {
			CheckControls();
		}
		#endregion

		#region Create topic
		/// <summary>
		/// Opens the create-topic dialog for the selected forum and, after login, calls CreateTopic
		/// with the status and icon extras. A single returned row is added to ds.ForumTopics, with
		/// the typed subject and body as fallbacks, and the new topic is selected.
		/// </summary>
		private void btnCreateTopic_Click(object sender, EventArgs e) {
			ForumSearchResultsDataSet.ForumListRow forum = ListSelectedForum;
			if (forum != null) {
				using (frmCreateTopic createTopic = new frmCreateTopic(forum.ForumName,"New Topic", String.Empty, 
					ForumUtils.Emoticons, EmoticonsPath, ForumUtils.TopicIcons, "Create Topic", true, true, -1, string.Empty)) {
					if (createTopic.ShowDialog(this) == DialogResult.OK && Login()) {
						try {
							int forumId = forum.ForumId;
							using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
								int format = 0;
								byte[] result = null;
								string extraError = string.Empty;

								string body = createTopic.Body;
								string subject = createTopic.Subject;

								// Mandatory extras
								ArrayOfString sentExtraKeys = new ArrayOfString();
								ArrayOfString sentExtraValues = new ArrayOfString();
								// "topic_status" and "topic_icon" are both sent; the icon goes as
								// the file name from ForumUtils.GetTopicIconFileName.
								sentExtraKeys.Add("topic_status");
								sentExtraValues.Add(createTopic.Status.ToString());

								sentExtraKeys.Add("topic_icon");
								sentExtraValues.Add(ForumUtils.GetTopicIconFileName(createTopic.TopicIcon));

								ArrayOfString recievedExtraKeys = null;
								ArrayOfString recievedExtraValues = null;

								if (service.CreateTopic(ForumCreds.UserID, ForumCreds.Password,
									(int)BaseConfig.TargetApp, forumId, subject, body, sentExtraKeys, sentExtraValues,
									out format, out result, out recievedExtraKeys, out recievedExtraValues, out extraError)) {
									if (result != null) {
										string resultsString = ProcessFormattedResult(result, (DataFormat)format);
										DataTable dt = ResultsStringToTable(resultsString);
										if (dt.Rows.Count == 1) {
											DataRow row = dt.Rows[0];
											// A returned TopicId of 0 still produces a cached row,
											// but GotoNode will not find a topic with that id.
											int topicID = DatabaseUtils.GetInt(row, "TopicId", 0);
											ds.ForumTopics.AddForumTopicsRow(topicID, forum,
												DatabaseUtils.GetInt(row, "ContentId", 0),
												DatabaseUtils.GetInt(row, "AuthorId", 0),
												DatabaseUtils.GetDateTime(row, "DateCreated", DateTime.Now),
												DatabaseUtils.GetDateTime(row, "DateUpdated", DateTime.Now),
												DatabaseUtils.GetString(row, "Author", String.Empty),
												DatabaseUtils.GetString(row, "Subject", subject),
												DatabaseUtils.GetString(row, "Summary", String.Empty),
												DatabaseUtils.GetString(row, "Body", body),
												DatabaseUtils.GetString(row, "TopicIcon", String.Empty),
												DatabaseUtils.GetBool(row, "IsLocked", false),
												DatabaseUtils.GetBool(row, "IsPinned", false),
												DatabaseUtils.GetString(row, "TopicURL", String.Empty),
												String.Empty,
												DatabaseUtils.GetInt(row, "ReplyCount", 0),
												DatabaseUtils.GetInt(row, "StatusId", -1));
											ds.ForumTopics.AcceptChanges();
											TreeNode dummy = FindForumNode(null, forumId);
											if (dummy != null)
												GotoNode(forumId, topicID, 0);
										}
									}
								} else
									throw new ApplicationException(extraError);
							}
						} catch (Exception ex) {
							Log.error(ex);
							Utilities.ShowErrorDefault("Error creating a forum topic.\r\n\r\nThe error was: {0}", ex.Message);
							if (IsInvalidUserMessage(ex.Message))
								userID = 0;
						}
					}
				}
			}
		}
		#endregion

		#region Forgot password
		/// <summary>
		/// Asks the service to email the password to the license email. Evaluation licenses and
		/// licenses without an email stop with a message. The loop repeats on proxy failures with
		/// the same retry rules as Login, and proxy credentials typed in during the loop are saved
		/// once the reminder succeeds.
		/// </summary>
		private void mnuForgotPassword_Click(object sender, EventArgs e) {
			string email = string.Empty;
			if (LicenseContainer.Instance.IsEvaluation) {
				MessageBox.Show(this, @"This is evaluation version of the application. The user cannot be identified.

Please go to nordemex.com web site and register/restore forgotten password.",
				"Unknown User", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			} else {
				email = LicenseContainer.Instance.Email;
				if (String.IsNullOrEmpty(email)) {
					MessageBox.Show(this, @"The user email cannot be obtained from current license key. The user cannot be identified.

Please go to nordemex.com web site and register/restore forgotten password.",
						"Unknown User Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			bool proxyModified = false;

			// Retrieve proxy user credentials saved before
			CredentialsInfo proxyCreds = ProxyCreds;

			CredentialsInfo proxyCredentials = new CredentialsInfo() {
				UserID = proxyCreds == null ? Environment.UserName : proxyCreds.UserID,
				Password = proxyCreds == null ? String.Empty : proxyCreds.Password,
				RememberPassword = proxyCreds == null ? true : proxyCreds.RememberPassword
			};

			// Each pass creates a fresh client so that newly applied proxy credentials take
			// effect.
			while (true) {
				try {
					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						ArrayOfString keys = null;
						ArrayOfString vals = null;
						string errorMessage = string.Empty;

						if (service.RemindPassword(email, null, null, out keys, out vals, out errorMessage)) {
							MessageBox.Show(this, String.Format(@"Your password has been sent to your email {0}.

If for some reason you cannot access that email service anymore, please go to the nordemex.com web site and restore your password.",
								email),
						"Password Re-sent", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (proxyModified) {
								ProxyCreds = proxyCredentials;
								ConnectionsConfig.Cfg.SaveCredentials();
							}
							break;
						} else {
							throw new ApplicationException(errorMessage);
						}
					}
				} catch (Exception ex) {
					Log.error(ex);
					bool isInvalidUser = IsInvalidUserMessage(ex.Message);

					if (!isInvalidUser && WebRequest.DefaultWebProxy != null && ex is CommunicationException) {
						bool proxyCredentialsAreSet = WebRequest.DefaultWebProxy.Credentials != null;
						bool showMessage = !proxyErrorShown && 
							(proxyCreds == null || proxyCredentialsAreSet || !proxyCreds.RememberPassword);
						if (showMessage) {
							proxyErrorShown = true;
							MessageBox.Show(this, "It appears that your network settings use a proxy server and the server requires user authentication.\r\n" +
								"Please specify the creadentials for authenticating yourself agains the proxy server.",
								"Proxy Authentication Required",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						if (!proxyCredentialsAreSet && proxyCredentials.RememberPassword) {
							WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
							continue;
						}

						using (frmLogin loginForm = new frmLogin("Please supply credentials for proxy authentication.", proxyCredentials.UserID,
							proxyCredentials.Password, proxyCredentials.RememberPassword)) {
							if (loginForm.ShowDialog(this) == DialogResult.OK) {
								proxyCredentials.UserID = loginForm.Login;
								proxyCredentials.Password = loginForm.Password;
								proxyCredentials.RememberPassword = loginForm.SavePassword;
								proxyModified = true;

								WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
								continue;
							}
						}
					}

					Utilities.ShowErrorDefault("Unable to re-sent the passsword.\r\n\r\nThe error message was: {0}", ex.Message);
					if (!isInvalidUser)
						break;
				}
			}
		}
		#endregion

		#region Preview buttons logic
		/// <summary>
		/// Clearing the editor first makes SaveDraft delete the draft, since an empty editor always
		/// counts as unmodified.
		/// </summary>
		private void ctlEditTopic1_Cancel(object sender, EventArgs e) {
			ctlEditTopic1.Subject = String.Empty;
			ctlEditTopic1.Body = String.Empty;
			SaveDraft();
			ReplyVisible = false;
		}

		/// <summary>
		/// Edits the previewed post: a reply when ReplyID &gt; 0, otherwise a topic. Its cached
		/// status, and for a topic its icon, seed the dialog. On success the cached row is
		/// overwritten from the returned row, the node is reselected and the preview is forced.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e) {
			if (CurrentPreview != null) {
				// The name is kept as written; true means a reply.
				bool replyOrTopic = CurrentPreview.ReplyID > 0;
				int status = -1;
				string icon = string.Empty;
				if (replyOrTopic) {
					// Status -1 is used when the row is not cached or has a null StatusId.
					ForumSearchResultsDataSet.TopicRepliesRow reply = ds.TopicReplies.FindByReplyId(CurrentPreview.ReplyID);
					if (reply != null) {
						status = reply.IsStatusIdNull() ? -1 : reply.StatusId;
					}
				} else {
					ForumSearchResultsDataSet.ForumTopicsRow topic = ds.ForumTopics.FindByTopicId(CurrentPreview.TopicID);
					if (topic != null) {
						status = topic.IsStatusIdNull() ? -1 : topic.StatusId;
						icon = ForumUtils.GetTopicIconName(topic.TopicIcon);
					}
				}
				using (frmCreateTopic editTopic = new frmCreateTopic(CurrentPreview.ForumName, CurrentPreview.Subject,
					CurrentPreview.Body, ForumUtils.Emoticons, EmoticonsPath, ForumUtils.TopicIcons, "Edit Content", false, !replyOrTopic, status, icon)) {
					if (editTopic.ShowDialog(this) == DialogResult.OK && Login()) {
						try {
							using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
								int format = 0;
								byte[] result = null;
								string extraError = string.Empty;

								string body = editTopic.Body;
								string subject = editTopic.Subject;

								// Mandatory extras
								ArrayOfString sentExtraKeys = new ArrayOfString();
								ArrayOfString sentExtraValues = new ArrayOfString();
								sentExtraKeys.Add("topic_status");
								sentExtraValues.Add(editTopic.Status.ToString());

								ArrayOfString recievedExtraKeys = null;
								ArrayOfString recievedExtraValues = null;
								bool actionResult = false;
								if (replyOrTopic) {
									actionResult = service.EditReply(ForumCreds.UserID, ForumCreds.Password,
										(int)BaseConfig.TargetApp, CurrentPreview.ForumID, CurrentPreview.TopicID, CurrentPreview.ReplyID, subject, body,
										sentExtraKeys, sentExtraValues,
										out format, out result, out recievedExtraKeys, out recievedExtraValues, out extraError);
								} else {
									sentExtraKeys.Add("topic_icon");
									sentExtraValues.Add(ForumUtils.GetTopicIconFileName(editTopic.TopicIcon));

									actionResult = service.EditTopic(ForumCreds.UserID, ForumCreds.Password,
										(int)BaseConfig.TargetApp, CurrentPreview.ForumID, CurrentPreview.TopicID, subject, body,
										sentExtraKeys, sentExtraValues,
										out format, out result, out recievedExtraKeys, out recievedExtraValues, out extraError);
								}

								if (actionResult) {
									if (result != null) {
										string resultsString = ProcessFormattedResult(result, (DataFormat)format);
										DataTable dt = ResultsStringToTable(resultsString);
										if (dt.Rows.Count == 1) {
											DataRow row = dt.Rows[0];
											if (replyOrTopic) {
												// The returned columns are read with direct casts,
												// so a missing or null column throws and ends in the
												// error message below.
												ForumSearchResultsDataSet.TopicRepliesRow reply = ds.TopicReplies.FindByReplyId(CurrentPreview.ReplyID);
												if (reply != null) {
													reply.DateUpdated = (DateTime)row["DateUpdated"];
													reply.Subject = (string)row["Subject"];
													reply.Summary = (string)row["Summary"];
													reply.Body = (string)row["Body"];
													reply.StatusId = DatabaseUtils.GetInt(row, "StatusId", editTopic.Status);
													ds.TopicReplies.AcceptChanges();
													GotoNode(reply.ForumTopicsRow.ForumId, reply.TopicId, reply.ReplyId);
												}
											} else {
												ForumSearchResultsDataSet.ForumTopicsRow topic = ds.ForumTopics.FindByTopicId(CurrentPreview.TopicID);
												if (topic != null) {
													topic.DateUpdated = (DateTime)row["DateUpdated"];
													topic.Subject = (string)row["Subject"];
													topic.Summary = (string)row["Summary"];
													topic.Body = (string)row["Body"];
													topic.ReplyCount = (int)row["ReplyCount"];
													topic.StatusId = DatabaseUtils.GetInt(row, "StatusId", editTopic.Status);
													topic.TopicIcon = DatabaseUtils.GetString(row, "TopicIcon", String.Empty);
													ds.ForumTopics.AcceptChanges();
													GotoNode(topic.ForumId, topic.TopicId, 0);
												}
											}
											UpdatePreview(true);
										}
									}
								} else
									throw new ApplicationException(extraError);
							}
						} catch (Exception ex) {
							Log.error(ex);
							Utilities.ShowErrorDefault("Error updating the posting.\r\n\r\nThe error was: {0}", ex.Message);
							if (IsInvalidUserMessage(ex.Message))
								userID = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the previewed reply or topic after a Yes; No and Cancel do nothing. On success
		/// the cached rows are removed: for a reply its row and matching search hits, for a topic
		/// its replies and all of its search hits.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) {
			if (CurrentPreview != null && MessageBox.Show(this, "Are you sure want to delete this content?", "Confirm Content Delete",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes) {
				if (Login()) {
					try {
						// A positive ReplyID selects the reply service call; otherwise the whole
						// topic is deleted.
						bool replyOrTopic = CurrentPreview.ReplyID > 0;
						using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
							string extraError = string.Empty;

							ArrayOfString sentExtraKeys = null;
							ArrayOfString sentExtraValues = null;
							ArrayOfString recievedExtraKeys = null;
							ArrayOfString recievedExtraValues = null;
							bool actionResult = false;
							if (replyOrTopic) {
								actionResult = service.DeleteReply(ForumCreds.UserID, ForumCreds.Password,
									(int)BaseConfig.TargetApp, CurrentPreview.ForumID, CurrentPreview.TopicID, CurrentPreview.ReplyID, 
									sentExtraKeys, sentExtraValues,
									out recievedExtraKeys, out recievedExtraValues, out extraError);
							} else {
								actionResult = service.DeleteTopic(ForumCreds.UserID, ForumCreds.Password,
									(int)BaseConfig.TargetApp, CurrentPreview.ForumID, CurrentPreview.TopicID,
									sentExtraKeys, sentExtraValues,out recievedExtraKeys, out recievedExtraValues, out extraError);
							}
							if (actionResult) {
								int forumId = CurrentPreview.ForumID;
								int topicId = CurrentPreview.TopicID;
								int replyId = CurrentPreview.ReplyID;
								
								/// Cached data actions
								IEnumerable<ForumSearchResultsDataSet.RawResultsRow> rows2Delete = null;
								
								// The reply row is deleted and the parent topic reselected, so the
								// preview does not keep pointing at the removed row.
								if (replyOrTopic) {
									ForumSearchResultsDataSet.TopicRepliesRow topicReply = ds.TopicReplies.FindByReplyId(replyId);
									if (topicReply != null) {
										topicReply.Delete();
										ds.TopicReplies.AcceptChanges();
										GotoNode(forumId, topicId, 0);
									}
										
									/// Update results, if any
									rows2Delete = ds.RawResults.Where((r) => (r.ForumId == forumId && r.TopicId == topicId && !r.IsReplyIdNull() && r.ReplyId == replyId));
								} else {
									/// Clear replies
									GotoNode(forumId, 0, 0);
									// ClearTopicReplies runs for the deleted topic; the navigation
									// above has already moved the selection to the forum.
									ForumSearchResultsDataSet.ForumTopicsRow topic = ds.ForumTopics.FindByTopicId(topicId);
									if (topic != null) 
										ds.ClearTopicReplies(topic, true, true);
									
									/// Update results, if any
									rows2Delete = ds.RawResults.Where((r) => (r.ForumId == forumId && r.TopicId == topicId));
								}
								
								/// Update results, if any
								if (rows2Delete != null && rows2Delete.Count() > 0) {
									// rows2Delete is a lazy query over ds.RawResults. It is copied
									// to a list first so that deleting rows does not change the
									// table while the query is still enumerating it.
									List<ForumSearchResultsDataSet.RawResultsRow> rowsCopy = new List<ForumSearchResultsDataSet.RawResultsRow>(rows2Delete);
									foreach (var row in rowsCopy) {
										row.Delete();
									}
									ds.RawResults.AcceptChanges();
								}
							} else
								throw new ApplicationException(extraError);
						}
					} catch (Exception ex) {
						Log.error(ex);
						Utilities.ShowErrorDefault("Error deleting the posting.\r\n\r\nThe error was: {0}", ex.Message);
						if (IsInvalidUserMessage(ex.Message))
							userID = 0;
					}
				}
			}
		}
		#endregion

		#region Topic grid manipulation
		/// <summary>
		/// Null unless exactly one topic tree node is selected.
		/// </summary>
		private UltraTreeNode SelectedTopicsNode {
			get {
				return trvTopics.SelectedNodes.Count == 1 ? trvTopics.SelectedNodes[0] : null;
			}
		}

		/// <summary>
		/// Bound tree nodes expose their DataRowView through ListObject; unbound or placeholder
		/// nodes give null.
		/// </summary>
		private static DataRow GetDataRowFromNode(UltraTreeNode node) {
			if (node != null && node.ListObject != null &&
				node.ListObject is DataRowView) {
				DataRowView rowView = node.ListObject as DataRowView;
				if (rowView.Row != null)
					return rowView.Row;
			}
			return null;
		}

		private DataRow SelectedTopicsDataRow {
			get {
				return GetDataRowFromNode(SelectedTopicsNode);
			}
		}

		/// <summary>
		/// Maps a reply node to its parent topic row. Callers that ask for "the topic" thus work
		/// with either kind of node selected.
		/// </summary>
		private static ForumSearchResultsDataSet.ForumTopicsRow GetTopicRowFromNode(UltraTreeNode node) {
			DataRow dataRow = GetDataRowFromNode(node);
			if (dataRow != null) {
				if (dataRow is ForumSearchResultsDataSet.ForumTopicsRow)
					return dataRow as ForumSearchResultsDataSet.ForumTopicsRow;
				else if (dataRow is ForumSearchResultsDataSet.TopicRepliesRow)
					return (dataRow as ForumSearchResultsDataSet.TopicRepliesRow).ForumTopicsRow; 
			}
			return null;
		}

		private ForumSearchResultsDataSet.ForumTopicsRow SelectedTopic {
			get {
				return GetTopicRowFromNode(SelectedTopicsNode);
			}
		}

		/// <summary>
		/// Returns a row only for reply nodes; topic nodes give null.
		/// </summary>
		private static ForumSearchResultsDataSet.TopicRepliesRow GetReplyRowFromNode(UltraTreeNode node) {
			DataRow dataRow = GetDataRowFromNode(node);
			if (dataRow != null && dataRow is ForumSearchResultsDataSet.TopicRepliesRow)
				return dataRow as ForumSearchResultsDataSet.TopicRepliesRow;
			return null;
		}

		private ForumSearchResultsDataSet.TopicRepliesRow SelectedReply {
			get {
				return GetReplyRowFromNode(SelectedTopicsNode);
			}
		}

		/// <summary>
		/// Runs whenever a node collection is filled from the binding. It sets the initial
		/// expansion and the subject-cell image for each node, and logs and skips any node that
		/// throws.
		/// </summary>
		private void trvTopics_AfterDataNodesCollectionPopulated(object sender, AfterDataNodesCollectionPopulatedEventArgs e) {
			for (int i = 0; i < e.Nodes.Count; i++) {
				try {
					UltraTreeNode node = e.Nodes[i];
					// Nodes below the root are replies; they start expanded and show image 3.
					if (node.Level > 0) {
						node.Expanded = true;
						node.Cells["Subject"].Appearance.Image = 3;
					} else {
						ForumSearchResultsDataSet.ForumTopicsRow topic = GetTopicRowFromNode(node);
						// A topic starts expanded only when it has no replies, so opening one with
						// replies goes through BeforeExpand and loads them.
						node.Expanded = topic == null || topic.ReplyCount < 1;
						if (topic != null) {
							// Image indexes refer to imlTree: 4 for pinned, 5 for locked, 2 for
							// other topics. Pinned wins over locked.
							if (topic.IsPinned) {
								node.Cells["Subject"].Appearance.Image = 4;
							} else
								if (topic.IsLocked) {
									node.Cells["Subject"].Appearance.Image = 5;
								} else
									node.Cells["Subject"].Appearance.Image = 2;
						}
					}
				} catch (Exception ex) {
					Log.error(ex);
				}
			}
		}

		/// <summary>
		/// A failed reply load cancels the expansion.
		/// </summary>
		private void trvTopics_BeforeExpand(object sender, CancelableNodeEventArgs e) {
			e.Cancel = ExpandTopicReplies(e.TreeNode);
		}

		/// <summary>
		/// Loads replies only for a topic that reports replies and has none cached. It returns true
		/// on failure, which is the value BeforeExpand uses for Cancel.
		/// </summary>
		private bool ExpandTopicReplies(UltraTreeNode node) {
			bool result = false;
			try {
				ForumSearchResultsDataSet.ForumTopicsRow topic = GetTopicRowFromNode(node);
				if (topic != null && topic.ReplyCount > 0 && topic.GetTopicRepliesRows().Length == 0)
					LoadReplies(topic, false);
			} catch (Exception ex) {
				result = true;
				Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// The whole ForumTopics table is bound, so topics of every loaded forum exist as root
		/// nodes. Rebinding means clearing the binding and setting it again so new rows appear.
		/// Visibility then shows only the selected forum's topics.
		/// </summary>
		private void UpdateTopicBindings(bool rebind) {
			if (rebind) {
				trvTopics.SetDataBinding(null, null); 
				trvTopics.SetDataBinding(ds, ds.ForumTopics.TableName);
			}
			int forumSelected = ListSelectedForumID;
			// A root node without a topic row is hidden too.
			for (int i = trvTopics.Nodes.Count - 1; i >= 0; i--) {
				ForumSearchResultsDataSet.ForumTopicsRow topic = GetTopicRowFromNode(trvTopics.Nodes[i]);
				trvTopics.Nodes[i].Visible = topic != null && topic.ForumId == forumSelected;
			}
		}

		/// <summary>
		/// Every topic-tree selection forces a fresh preview.
		/// </summary>
		private void trvTopics_AfterSelect(object sender, SelectEventArgs e) {
			UpdatePreview(true);
		}
		#endregion

		#region Forgot userid
		/// <summary>
		/// Asks the service for the user id registered to the license email and shows it.
		/// Evaluation and email checks and the proxy retry loop are the same as for the password
		/// reminder.
		/// </summary>
		private void mnuForgotLogin_Click(object sender, EventArgs e) {
			string email = string.Empty;
			if (LicenseContainer.Instance.IsEvaluation) {
				MessageBox.Show(this, @"This is evaluation version of the application. The user cannot be identified.

Please go to nordemex.com web site and register/restore forgotten password.",
				"Unknown User", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			} else {
				email = LicenseContainer.Instance.Email;
				if (String.IsNullOrEmpty(email)) {
					MessageBox.Show(this, @"The user email cannot be obtained from current license key. The user cannot be identified.

Please go to nordemex.com web site and register/restore forgotten password.",
						"Unknown User Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			bool proxyModified = false;

			// Retrieve proxy user credentials saved before
			CredentialsInfo proxyCreds = ProxyCreds;

			CredentialsInfo proxyCredentials = new CredentialsInfo() {
				UserID = proxyCreds == null ? Environment.UserName : proxyCreds.UserID,
				Password = proxyCreds == null ? String.Empty : proxyCreds.Password,
				RememberPassword = proxyCreds == null ? true : proxyCreds.RememberPassword
			};
			

			while (true) {
				try {
					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						ArrayOfString keys = null;
						ArrayOfString vals = null;
						// This local receives the reminded id and hides the userID field inside
						// this block, so the logged-in state is unaffected.
						string userID = string.Empty;
						string errorMessage = string.Empty;

						if (service.RemindUserId(email, null, null, out keys, out vals, out userID, out errorMessage)) {
							MessageBox.Show(this, String.Format("Your user ID is {0}.", userID),
						"User ID for forums @ nordemex.com", MessageBoxButtons.OK, MessageBoxIcon.Information);
							if (proxyModified) {
								ProxyCreds = proxyCredentials;
								ConnectionsConfig.Cfg.SaveCredentials();
							}
							break;
						} else {
							throw new ApplicationException(errorMessage);
						}
					}
				} catch (Exception ex) {
					Log.error(ex);
					bool isInvalidUser = IsInvalidUserMessage(ex.Message);

					if (!isInvalidUser && WebRequest.DefaultWebProxy != null && ex is CommunicationException) {
						bool proxyCredentialsAreSet = WebRequest.DefaultWebProxy.Credentials != null;
						bool showMessage = !proxyErrorShown && 
							(proxyCreds == null || proxyCredentialsAreSet || !proxyCreds.RememberPassword);
						if (showMessage) {
							proxyErrorShown = true;
							MessageBox.Show(this, "It appears that your network settings use a proxy server and the server requires user authentication.\r\n" +
								"Please specify the creadentials for authenticating yourself agains the proxy server.",
								"Proxy Authentication Required",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}

						if (!proxyCredentialsAreSet && proxyCredentials.RememberPassword) {
							WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
							continue;
						}

						using (frmLogin loginForm = new frmLogin("Please supply credentials for proxy authentication.", proxyCredentials.UserID,
							proxyCredentials.Password, proxyCredentials.RememberPassword)) {
							if (loginForm.ShowDialog(this) == DialogResult.OK) {
								proxyCredentials.UserID = loginForm.Login;
								proxyCredentials.Password = loginForm.Password;
								proxyCredentials.RememberPassword = loginForm.SavePassword;
								proxyModified = true;

								WebRequest.DefaultWebProxy.Credentials = new NetworkCredential(proxyCredentials.UserID, proxyCredentials.Password);
								continue;
							}
						}
					}

					Utilities.ShowErrorDefault("Unable to retrieve the user ID.\r\n\r\nThe error message was: {0}", ex.Message);
					if (!isInvalidUser)
						break;
				}
			}
		}
		#endregion

		#region Subscribe

		private void btnSubscribeForum_DropDownOpening(object sender, EventArgs e) {
			PrepareSubsriptionMenu(sender as ToolStripDropDownButton);
		}

		private void btnSubscribeTopic_DropDownOpening(object sender, EventArgs e) {
			PrepareSubsriptionMenu(sender as ToolStripDropDownButton);
		}

		/// <summary>
		/// Rebuilds a subscription dropdown just before it opens. Items follow the supported list,
		/// and the status already in effect is hidden, as is Unsubscribe while unsubscribed.
		/// Example: a DailyDigest subscription with Unknown, ImmediateNotification and DailyDigest
		/// supported shows Unsubscribe and ImmediateNotification.
		/// </summary>
		private void PrepareSubsriptionMenu(ToolStripDropDownButton button) {
			var enabledType = (ForumSearchResultsDataSet.SubscriptionTypes)button.Tag;
			var supported = button == btnSubscribeForum ? supportedSubscriptionsForum : supportedSubscriptionsTopic;
			UpdateSubscriptionMenusVisibility(button, enabledType, supported);

			foreach (ToolStripMenuItem menuItem in button.DropDownItems) {
				var itemType = (ForumSearchResultsDataSet.SubscriptionTypes)menuItem.Tag;
				var available = supported.Contains(itemType);
				// While unsubscribed, the Unsubscribe item itself is hidden and only real
				// subscription types remain.
				if (enabledType == ForumSearchResultsDataSet.SubscriptionTypes.Unknown) {
					menuItem.Visible = available && !(itemType == ForumSearchResultsDataSet.SubscriptionTypes.Unknown);
				} else
					menuItem.Visible = available && !(itemType == enabledType);
			}
		}

		/// <summary>
		/// Sets the subscription for the selected forum, or for one of its topics when topicID is
		/// positive; 0 means the forum itself. The local ds.Subscriptions is mirrored on success:
		/// Unknown deletes the row, other types add it or update Mode. It returns the service's
		/// result and false when no forum is selected or login fails.
		/// </summary>
		private bool SetSubscriptionStatus(int topicID, ForumSearchResultsDataSet.SubscriptionTypes type) {
			ForumSearchResultsDataSet.ForumListRow forum = ListSelectedForum;
			bool result = false;
			if ((forum != null) && Login()) {
				try {
					using (ForumIngegrationSoapClient service = new ForumIngegrationSoapClient()) {
						string extraError = string.Empty;
						ArrayOfString sentExtraKeys = null;
						ArrayOfString sentExtraValues = null;
						// The last out arguments receive the service's returned extras; they are
						// not read afterwards.
						result = service.UpdateSubscription(ForumCreds.UserID, ForumCreds.Password, (int)BaseConfig.TargetApp, forum.ForumId, topicID, (int)type,
							null, null, out sentExtraKeys, out sentExtraValues, out extraError);
						if (result) {
							var subscription = ds.Subscriptions.FindByPortalIdTopicIdForumIdModuleId(forum.PortalId, topicID, forum.ForumId, forum.ModuleId);
							// Unknown means unsubscribing, so the cached row is removed rather
							// than updated.
							if (type == ForumSearchResultsDataSet.SubscriptionTypes.Unknown) {
								if (subscription != null)
									subscription.Delete();
							} else {
								if (subscription == null) {
									ds.Subscriptions.AddSubscriptionsRow(forum.PortalId, forum.ModuleId, forum.ForumId, topicID > 0 ? topicID : 0, (int)type);
								} else
									subscription.Mode = (int)type;
							}
							ds.Subscriptions.AcceptChanges();
						} else
							throw new ApplicationException(extraError);
					}
				} catch (Exception ex) {
					Log.error(ex);
					Utilities.ShowErrorDefault("Error deleting the posting.\r\n\r\nThe error was: {0}", ex.Message);
					if (IsInvalidUserMessage(ex.Message))
						userID = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Subscribes the selected forum with the clicked item's type; the caption changes only
		/// when the call succeeded.
		/// </summary>
		private void mnuForumSubscription_Click(object sender, EventArgs e) {	
			var type = (ForumSearchResultsDataSet.SubscriptionTypes)(sender as ToolStripItem).Tag;
			if (SetSubscriptionStatus(0, type))
				UpdateSubscriptionButtonText(type, btnSubscribeForum);
		}

		/// <summary>
		/// Uses the previewed post's topic id, and does nothing when no post is previewed.
		/// </summary>
		private void mnuTopicSubscription_Click(object sender, EventArgs e) {
			if (CurrentPreview != null) {
				var type = (ForumSearchResultsDataSet.SubscriptionTypes)(sender as ToolStripItem).Tag;
				if (SetSubscriptionStatus(CurrentPreview.TopicID, type))
					UpdateSubscriptionButtonText(type, btnSubscribeTopic);
			}
		}
		#endregion
	}
}
