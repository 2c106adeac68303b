/*
 * Builds the static schema catalog for the Facebook data source the first time it is needed.
 * Initialize first registers the Facebook data provider and the QA extension. It then numbers the
 * shared table and function names from 1 and fills a column list and a description text for 61 FQL
 * tables. A double-checked lock on the tables dictionary lets the body run only while that
 * dictionary is empty. Every map it writes is static, so all instances of the partial class see
 * the one catalog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Config;

namespace Nordemex.MPP.SocialMedia.FB
{
    public partial class FBSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Does its work on first use and nothing afterwards. Inside the guarded block the order is
        /// fixed: provider and extension registration, then the numbered table and function maps,
        /// then the column lists and descriptions. Because tables is written before allTableColumns
        /// and tableComments, a non-empty tables only shows that the build has started, not that
        /// every map is complete. There are no arguments and no return value; all results go to
        /// static fields.
        /// </summary>
        private static void Initialize()
        {
            // Lock-free fast path: once tables holds any entry, each later call returns at once
            // without taking the lock. If AllTables were empty, the count would still be 0 after
            // the body ran, so every call would repeat registration and the whole column build.
            if (FBSchemaHelper.tables.Count == 0)
            {
                // The tables dictionary itself is the lock object. Two threads that arrive
                // together are serialised here, and any other code that locks the same instance
                // also waits while this body runs.
                lock (FBSchemaHelper.tables)
                {
                    // Second check under the lock. A thread that waited while another thread
                    // filled the maps now sees a non-zero count and skips the body, so
                    // registration and the column lists are not built twice.
                    if (FBSchemaHelper.tables.Count == 0)
                    {
                        // Only the provider and extension registration sits inside this try. An
                        // exception from it is logged and the catalog build below still runs. An
                        // exception from the loops or column blocks is not caught here and goes to
                        // the caller; if tables already has entries by then, the outer check skips
                        // the body on every later call.
                        try
                        {
                            // Maps the Facebook provider kind to FBDataProvider through the shared
                            // utility registry. If this call throws, control jumps to the catch,
                            // and the QA extension is not added during this run.
                            Utilities.RegisterDataProvider(DatabaseUtils.DataProviderType.Facebook, typeof(FBDataProvider));
                            // The plugin instance is needed only for its Title and its runtime
                            // type. The using block disposes it once the ExtensionInfo has been
                            // built and added, and also if Contains or Add throws.
                            using (FBQAPlugin qaPlugin = new FBQAPlugin())
                            {
                                // FileName is the on-disk location of the assembly that defines
                                // the plugin type. ClassName joins the type's namespace and simple
                                // name with a dot: for FBQAPlugin declared in namespace
                                // Nordemex.MPP.SocialMedia.FB it would be
                                // "Nordemex.MPP.SocialMedia.FB.FBQAPlugin". Title is copied from
                                // the live instance before it is disposed.
                                ExtensionInfo fbExtension = new ExtensionInfo
                                {
                                    Title = qaPlugin.Title,
                                    FileName = qaPlugin.GetType().Assembly.Location,
                                    ClassName = qaPlugin.GetType().Namespace + "." + qaPlugin.GetType().Name,
                                    Enabled = true,
                                    ConfigInRegistry = false
                                };
                                // Contains compares with ExtensionInfo's own equality. The add is
                                // skipped only when an entry equal to this freshly built object is
                                // already in QAExtensions, so whether a rerun of the body avoids a
                                // second entry depends on that comparison.
                                if (!BaseConfig.Cfg.Extensions.QAExtensions.Contains(fbExtension))
                                {
                                    // Appends to the process-wide configuration object, so every
                                    // later reader of BaseConfig.Cfg sees the entry. Nothing in
                                    // this method writes the configuration back to storage.
                                    BaseConfig.Cfg.Extensions.QAExtensions.Add(fbExtension);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are only logged and the method goes on to build the schema
                            // maps. After a registration failure the catalog is still filled, but
                            // without the provider mapping or the QA extension from this run.
                            Utilities.Log.error(ex);
                        }

                        // Copies the table names into tables with keys that start at 1, keeping
                        // the array's order. For a three-name AllTables the keys come out as 1, 2
                        // and 3, and nothing is stored under 0.
                        for (long i = 0; i < AllTables.Length; i++)
                        {
                            // The first name, AllTables[0], lands under key 1; each later name
                            // lands one key higher.
                            FBSchemaHelper.tables[i + 1] = AllTables[i];
                        }

                        // Fills four maps from parallel collections read with the same index i:
                        // the numbered function list and, keyed by function name, its comment,
                        // argument text and return text. AllFunctionComments, AllFunctionArgs and
                        // AllFunctionReturns must each have at least AllFunctions.Length entries,
                        // in the same order as AllFunctions. A shorter one makes the indexer throw
                        // out of range, and that is outside the try above.
                        for (long i = 0; i < AllFunctions.Length; i++)
                        {
                            // Uses the same 1-based numbering as the tables, so the first function
                            // name is stored under key 1.
                            FBSchemaHelper.functions[i + 1] = AllFunctions[i];
                            // This map and the next two are keyed by the function name, not by its
                            // number, so a name read out of functions is the key for its comment,
                            // arguments and return text alike.
                            FBSchemaHelper.functionComments[AllFunctions[i]] = AllFunctionComments[i];
                            FBSchemaHelper.functionArgs[AllFunctions[i]] = AllFunctionArgs[i];
                            FBSchemaHelper.functionReturns[AllFunctions[i]] = AllFunctionReturns[i];
                        }

                        // One local list reference is reused for every table. Each block assigns a
                        // fresh List<ColumnInfo>, stores that reference in allTableColumns, and
                        // only then adds columns. Because the map holds the same list object, the
                        // columns show up under the table key without a second store. Adding to
                        // the previous list instead of creating a new one would put one table's
                        // columns under another table's key.
                        List<ColumnInfo> columns = null;
                        // The first block creates its list the same way as every other block, so
                        // the null start value is never stored in any map.
                        columns = new List<ColumnInfo>();
                        // Keys are lowercase table names written as plain strings. Nothing in this
                        // method checks them against AllTables, so a table listed there gets
                        // columns and a description only if a block here uses exactly the same
                        // key.
                        allTableColumns["album"] = columns;
                        // Every ColumnInfo in this method passes string.Empty as the fourth
                        // argument and -1, -1, false, -1, -1 in the slots around the position.
                        // Only the name, the type text, the third flag, the description and the
                        // seventh argument change from column to column.
                        columns.Add(new ColumnInfo("aid", "string", true, string.Empty, "The album ID", -1, 1, -1, false, -1, -1));
                        // The seventh argument counts from 1 in the order of the Add calls within
                        // each table; album runs from 1 to 19. Inserting a column in the middle
                        // means renumbering the ones after it to keep the sequence.
                        columns.Add(new ColumnInfo("object_id", "int", true, string.Empty, "The object_id of the album on Facebook. This is used to identify the equivalent Album object in the Graph API. You can also use the object_id to let users comment on an album with the Graph API Comments", -1, 2, -1, false, -1, -1));
                        // In album only the first three columns, aid, object_id and owner, pass
                        // true as the third argument; the other 16 pass false.
                        columns.Add(new ColumnInfo("owner", "int", true, string.Empty, "The user ID of the owner of the album", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("cover_pid", "string", false, string.Empty, "The album cover photo ID string", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("cover_object_id", "int", false, string.Empty, "The album cover photo object_id", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The title of the album", -1, 6, -1, false, -1, -1));
                        // created, modified and modified_major carry the type text "time", while
                        // the album's counts such as photo_count use "int". The type is passed as
                        // free text, not as an enum.
                        columns.Add(new ColumnInfo("created", "time", false, string.Empty, "The time the photo album was initially created expressed as a unix time.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("modified", "time", false, string.Empty, "The last time the photo album was updated expressed as a unix time.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the album", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("location", "string", false, string.Empty, "The location of the album", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("size ", "int", false, string.Empty, "The number of photos in this album", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("link", "string", false, string.Empty, "A link to this album on Facebook", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("visible", "string", false, string.Empty, "Visible only to the album owner. Indicates who can see the album. The value can be one of\r\n\t- friends\r\n\t- friends-of-friends\r\n\t- networks\r\n\t- everyone\r\n\t- custom (if the visibility doesn't match any of the other values)", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("modified_major", "time", false, string.Empty, "Indicates the time a major update (like addition of photos) was last made to the album expressed as a unix time.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("edit_link", "string", false, string.Empty, "The URL for editing the album", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of photo album. Can be one of\r\n\t- profile: The album containing profile pictures\r\n\t- mobile: The album containing mobile upload photos\r\n\t- wall The album containing photos posted to a user's Wall\r\n\t- normal: For all other albums.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_upload", "bool", false, string.Empty, "Determines whether a given UID can upload to the album. It is true if the following conditions are met:\r\n\t- The user owns the album.\r\n\t- The album is not a special album like the profile pic album.\r\n\t- The album is not full.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("photo_count", "int", false, string.Empty, "The number of photos in the album", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("video_count", "int", false, string.Empty, "The number of videos in the album", -1, 19, -1, false, -1, -1));
                        // The description is stored under the same key as the column list, so
                        // renaming a table means changing both strings. Embedded \r\n pairs and \t
                        // characters give the text its line breaks and indented bullets. The
                        // example query selects aid, owner, name and object_id, all among the 19
                        // columns above.
                        tableComments["album"] = "An album of photos or videos as represented in FQL.\r\n\r\nThe User, Page and Application Graph API objects have an equivalent albums connection of type Album.\r\n\r\nTo read the album table you need\r\n\r\nany valid access_token if it is public.\r\nuser_photos permissions if it is not public and belongs to the user.\r\nfriends_photos permissions if it is not public and belongs to a user's friend.\r\nExample\r\n\r\nAn album on the Facebook Page:\r\n\r\nThe \"Happy Lunar New Year 2011\" album\r\n\r\nSELECT aid, owner, name, object_id FROM album WHERE aid=\"20531316728_324257\"";

                        // Application block: 49 columns, more than any other table except page and
                        // user. Only app_id, api_key and canvas_name, positions 1 to 3, pass true
                        // as the third argument.
                        columns = new List<ColumnInfo>();
                        allTableColumns["application"] = columns;
                        // app_id is typed "int" here but "string" in apprequest and comments_info
                        // and "int" again in checkin and comment. Type text belongs to each table
                        // separately, even when two tables share a column name.
                        columns.Add(new ColumnInfo("app_id", "int", true, string.Empty, "The ID of the application being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("api_key", "string", true, string.Empty, "The API key of the application being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("canvas_name", "string", true, string.Empty, "The string appended to apps.facebook.com/ to navigate to the application's canvas page.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("display_name", "string", false, string.Empty, "The name of the application.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon_url", "string", false, string.Empty, "The URL identifying the application's icon image.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("logo_url", "string", false, string.Empty, "The URL identifying the application's logo image.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("company_name", "string", false, string.Empty, "The name of the company that built the application.\r\nNote: Only one of company_name and developers will contain data, never both.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("developers", "string", false, string.Empty, "A list of records, where each record identifies a Facebook user who is marked as a developer of the application.\r\nNote: Only one of company_name and developers will contain data, never both.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description ", "string", false, string.Empty, "The description of the application, as provided by the developer.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("daily_active_users", "string", false, string.Empty, "The number of Facebook users who've used the application in the last day.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("weekly_active_users", "string", false, string.Empty, "The number of Facebook users who've used the application in the last seven days.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("monthly_active_users", "string", false, string.Empty, "The number of Facebook users who've used the application in the last 30 days.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("category", "string", false, string.Empty, "The category the application can be found under.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subcategory", "string", false, string.Empty, "The subcategory the application can be found under.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_facebook_app", "booelean", false, string.Empty, "Whether or not the application is natively developed by Facebook.", -1, 15, -1, false, -1, -1));
                        // restriction_info is typed "object" and app_domains "array". These are
                        // the two non-scalar type texts used in this table alongside string, int
                        // and bool.
                        columns.Add(new ColumnInfo("restriction_info", "object", false, string.Empty, "Returns demographic restrictions for the app in a object with zero or more of the following fields: type, location, age, and age_distr. See restrictions field on the Graph API Application object for more information.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_domains", "array", false, string.Empty, "Domains and subdomains this app can use. App access_token required.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_dialog_data_help_url", "string", false, string.Empty, "The URL of a special landing page that helps users of an app begin publishing Open Graph activity. App access_token required.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_dialog_description", "string", false, string.Empty, "The description of an app that appears in the Auth Dialog. App access_token required.", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_dialog_headline", "string", false, string.Empty, "One line description of an app that appears in the Auth Dialog. App access_token required; only returned if specifically requested via the fields URL parameter. string", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_dialog_perms_explanation", "string", false, string.Empty, "The text to explain why an app needs additional permissions that appears in the Auth Dialog. App access_token required.", -1, 21, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_user_perms", "array", false, string.Empty, "Basic user permissions that a user must grant when Authenticated Referrals are enabled. App access_token required.", -1, 22, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_friend_perms", "array", false, string.Empty, "Basic friends permissions that a user must grant when Authenticated Referrals are enabled. App access_token required.", -1, 23, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_default_activity_privacy", "string", false, string.Empty, "The default privacy setting selected for Open Graph activities in the Auth Dialog. App access_token required; only returned if specifically requested via the fields URL parameter. string which is one of, SELF, EVERYONE, ALL_FRIENDS or NONE.", -1, 24, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_enabled", "bool", false, string.Empty, "Indicates whether Authenticated Referrals are enabled. App access_token required.", -1, 25, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_extended_perms", "array", false, string.Empty, "Extended permissions that a user can choose to grant when Authenticated Referrals are enabled. App access_token required.", -1, 26, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("auth_referral_response_type", "string", false, string.Empty, "The format that an app receives the Auth token from the Auth Dialog in. App access_token required; only returned if specifically requested via the fields URL parameter. string which is one of, code or token.", -1, 27, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("canvas_fluid_height", "bool", false, string.Empty, "Indicates whether app uses fluid or settable height values for Canvas. App access_token required.", -1, 28, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("canvas_fluid_width", "bool", false, string.Empty, "Indicates whether app uses fluid or fixed width values for Canvas. App access_token required.", -1, 29, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("canvas_url", "string", false, string.Empty, "The non-secure URL from which Canvas app content is loaded. App access_token required.", -1, 30, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("contact_email", "string", false, string.Empty, "Email address listed for users to contact developers. App access_token required.", -1, 31, -1, false, -1, -1));
                        // created_time is typed "int" in this table, while apprequest, link, note
                        // and video type their created_time as "time". A consumer that reads the
                        // type text has to handle both spellings for timestamps.
                        columns.Add(new ColumnInfo("created_time", "int", false, string.Empty, "Unix timestamp that indicates when the app was created. App access_token required.", -1, 32, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("creator_uid", "int", false, string.Empty, "User ID of the creator of this app. App access_token required.", -1, 33, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("deauth_callback_url", "string", false, string.Empty, "URL that is pinged whenever a user removes the app. App access_token required.", -1, 34, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("iphone_app_store_id", "string", false, string.Empty, "ID of the app in the iPhone App Store. App access_token required.", -1, 35, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("hosting_url", "string", false, string.Empty, "Webspace created with one of our hosting partners for this app. App access_token required.", -1, 36, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("mobile_web_url", "string", false, string.Empty, "URL to which Mobile users will be directed when using the app. App access_token required.", -1, 37, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_tab_default_name", "string", false, string.Empty, "The title of the app when used in a Page Tab. App access_token required.", -1, 38, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_tab_url", "string", false, string.Empty, "The non-secure URL from which Page Tab app content is loaded. App access_token required.", -1, 39, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("privacy_policy_url", "string", false, string.Empty, "The URL that links to a Privacy Policy for the app. App access_token required.", -1, 40, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("secure_canvas_url", "string", false, string.Empty, "The secure URL from which Canvas app content is loaded. App access_token required.", -1, 41, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("secure_page_tab_url", "string", false, string.Empty, "The secure URL from which Page Tab app content is loaded. App access_token required.", -1, 42, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("server_ip_whitelist", "string", false, string.Empty, "App requests must originate from this comma-separated list of IP addresses. App access_token required.", -1, 43, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("social_discovery", "bool", false, string.Empty, "Indicates whether app usage stories show up in the Ticker or News Feed. App access_token required.", -1, 44, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("terms_of_service_url", "string", false, string.Empty, "URL to Terms of Service which is linked to in Auth Dialog. App access_token required.", -1, 45, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("update_ip_whitelist", "string", false, string.Empty, "App settings changes can only be made from an IP address in this comma-separated list. App access_token required.", -1, 46, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("user_support_email", "string", false, string.Empty, "Main contact email for this app. App access_token required.", -1, 47, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("user_support_url", "string", false, string.Empty, "URL of support for users of an app shown in Canvas footer. App access_token required.", -1, 48, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("website_url", "string", false, string.Empty, "URL of a website that integrates with this app. App access_token required.", -1, 49, -1, false, -1, -1));
                        // This description has no example query. It only lists the access tokens,
                        // matching the 49 column entries above that hold the per-field notes.
                        tableComments["application"] = "An application as represented in FQL.\r\n\r\nTo read the application table you need\r\n\r\nno access_token for all publicly available properties.\r\nan app access_token for all properties for that app.";

                        // Apprequest block: 7 columns. request_id, app_id and recipient_uid,
                        // positions 1 to 3, pass true as the third argument; all are typed
                        // "string".
                        columns = new List<ColumnInfo>();
                        allTableColumns["apprequest"] = columns;
                        columns.Add(new ColumnInfo("request_id", "string", true, string.Empty, "The ID of an individual request", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_id", "string", true, string.Empty, "The ID of the app used to send the request. Note when indexing by app_id, you must also specify the recipient_uid.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("recipient_uid", "string", true, string.Empty, "The ID of the user who received the request. Note when indexing by recipient_uid, you must also specify the app_id.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sender_uid", "string", false, string.Empty, "The ID of the user who sent the request. This may be empty or not present for app-to-user requests made with the Graph API.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "The message included with the request", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("data", "string", false, string.Empty, "Optional data passed with the request for tracking purposes", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "Unix timestamp that indicates when the request was sent", -1, 7, -1, false, -1, -1));
                        // Both example queries use only request_id, app_id and recipient_uid, the
                        // three columns flagged true above.
                        tableComments["apprequest"] = "An FQL table containing the requests sent via an app to a user.\r\n\r\nThe User Graph API object has an equivalent apprequests connection.\r\n\r\nTo read the apprequest table you need:\r\n\r\nany access_token to retrieve a particular request sent to the current session user\r\nExample\r\n\r\nA particular request sent to a user:\r\n\r\nSELECT request_id, app_id FROM apprequest WHERE request_id = 10150308414012941\r\nAll requests sent to the current session user by an app:\r\n\r\nSELECT recipient_uid, request_id, app_id FROM apprequest WHERE recipient_uid = me() AND app_id = 182197005148613";

                        // Checkin block: 9 columns. checkin_id, author_uid and page_id, positions
                        // 1 to 3, pass true; coords and tagged_uids use the "array" type text.
                        columns = new List<ColumnInfo>();
                        allTableColumns["checkin"] = columns;
                        columns.Add(new ColumnInfo("checkin_id", "int", true, string.Empty, "The ID of the check-in.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("author_uid", "int", true, string.Empty, "The ID of the user making the checkin.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_id", "int", true, string.Empty, "The ID of the Page representing the place.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_id", "int", false, string.Empty, "The ID of an app that made the checkin.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("post_id", "int", false, string.Empty, "The ID of the stream post created by the check-in", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("coords", "array", false, string.Empty, "The latitude and longitude of the location.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("timestamp", "time", false, string.Empty, "A Unix timestamp of the checkin.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tagged_uids", "array", false, string.Empty, "The IDs of users tagged in the checkin.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "The message the author posted with the checkin.", -1, 9, -1, false, -1, -1));
                        // The example query names coords, tagged_uids, page_id and author_uid, all
                        // present among the 9 columns.
                        tableComments["checkin"] = "An FQL table that returns information about a checkin to a place.\r\nThe Checkin object in Graph API is an equivalent to this table.\r\nThis query returns the last 20 checkins by default and can return a maximum of 500 checkins.\r\nTo read checkins you need\r\n\t- the user_checkins permission to read the user's checkins.\r\n\t- the friends_checkins permission to read the user's friend's checkins.\r\nExample\r\nRetrieve the recent checkins by the current session user:\r\nSELECT coords, tagged_uids, page_id FROM checkin WHERE author_uid= me()";

                        // Comment block: 16 columns. xid, object_id and post_id, positions 1 to 3,
                        // pass true as the third argument.
                        columns = new List<ColumnInfo>();
                        allTableColumns["comment"] = columns;
                        columns.Add(new ColumnInfo("xid", "string", true, string.Empty, "The external ID of the fb:comments being queried. You can specify more than one XID.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "string", true, string.Empty, "The object_id of an object on Facebook. This can be a video, note, link, photo, or photo album. Note that for photos and albums, the object_id must be queried from the photo and album FQL tables. Note that in the photo and album tables, object_id is a different field from pid and aid. You must specify either an xid or an object_id.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("post_id", "string", true, string.Empty, "The ID of the post in the stream.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("fromid", "int", false, string.Empty, "The user submitting a comment.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("time", "int", false, string.Empty, "A Unix timestamp associated with the creation time of a comment.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("text", "string", false, string.Empty, "The text of a comment.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("id", "int", false, string.Empty, "A unique ID for a given XID for each comment.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("username", "string", false, string.Empty, "The user name that a user entered when they posted a comment. In these cases, the fromid returned will be 0. Note that user names for valid users are not returned here.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("reply_xid", "string", false, string.Empty, "The target XID for Feed stories generated by the user; applications can retrieve comments made to that story by calling this XID.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("post_fbid", "string", false, string.Empty, "The object_id of this comment. This can be used for querying likes for this comment or replies to this comment if the comment came from the comments plugin.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_id", "int", false, string.Empty, "The application id associated with this comment.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("likes", "int", false, string.Empty, "The number of likes for this comment.", -1, 12, -1, false, -1, -1));
                        // The replies column is the only one in this method whose type text is
                        // "comments", and the last three columns use "boolean" rather than "bool".
                        columns.Add(new ColumnInfo("comments", "comments", false, string.Empty, "The replies to this comment.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_like", "boolean", false, string.Empty, "If the current user is able to like this comment.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("user_likes", "boolean", false, string.Empty, "If the current user liked this comment.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_private", "boolean", false, string.Empty, "If this comment is private.", -1, 16, -1, false, -1, -1));
                        // Both example queries run on two lines of text. Each line of the queries
                        // ends in a literal backslash before the \r\n, written in the source as a
                        // doubled backslash. The inner query reads comments_fbid and url, which
                        // the link_stat block further down declares.
                        tableComments["comment"] = "Comments associated with one or more fb:comments as represented in FQL.\r\nTo read the comment table you need\r\n\t- no access_token for public data\r\n\t- any valid access_token to access private field: user_likes\r\nExample\r\nComments from the comments plugin on this page:\r\nSELECT post_fbid, fromid, object_id, text, time \\\r\nFROM comment \\\r\nWHERE object_id IN \\\r\n(SELECT comments_fbid \\\r\nFROM link_stat \\\r\nWHERE url ='http://developers.facebook.com/docs/reference/fql/comment/')\r\nAll the replies for each comment from the comments plugin on this page:\r\nSELECT comments \\\r\nFROM comment \\\r\nWHERE object_id IN \\\r\n(SELECT comments_fbid \\\r\nFROM link_stat \\\r\nWHERE url ='http://developers.facebook.com/docs/reference/fql/comment/')";

                        // Comments_info block: 4 columns. Only app_id, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["comments_info"] = columns;
                        columns.Add(new ColumnInfo("app_id", "string", true, string.Empty, "The application ID. You can specify more than one application ID.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("xid", "string", false, string.Empty, "The [XID|external ID] of the fb:comments object being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("count", "int", false, string.Empty, "The number of comments associated with an XID.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "int", false, string.Empty, "A Unix timestamp indicating the most recent time a comment was made.", -1, 4, -1, false, -1, -1));
                        // No example query. The text only covers the access token and the mapping
                        // of app_id to XIDs that the four columns hold.
                        tableComments["comments_info"] = "Comments ID information for a given application ID as represented in FQL.\r\nNote: This table contains a mapping of app_id to XIDs used by legacy fb:comments. It does not contain a map for the currentcomments plugin, which does not use XIDs.\r\nTo read the comments_info table you need\r\n\t- a valid application access_token.";

                        // Connection block: 4 columns. Only source_id, position 1, passes true;
                        // is_following is typed "bool".
                        columns = new List<ColumnInfo>();
                        allTableColumns["connection"] = columns;
                        columns.Add(new ColumnInfo("source_id", "int", true, string.Empty, "The ID of the user, the source of the connection.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("target_id", "int", false, string.Empty, "The target(s) of the connection. The ID of the friend or Facebook Page with whom the specified user is either a friend or fan/supporter.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("target_type", "string", false, string.Empty, "Indicates whether the target is a user or a page.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_following", "bool", false, string.Empty, "Indicates whether the source is connected to the target Page (for example, if the source is a supporter or fan). Will be false if the user has hidden the friend or target's news feed.", -1, 4, -1, false, -1, -1));
                        // No example query. The note about source_id matches the one column
                        // flagged true above.
                        tableComments["connection"] = "A user connection, friend of Facebook Page, as represented in FQL. These connections represent all the entities whose streams the specified user can consume. This table is primarily relevant for reconstructing the user's News Feed\r\nTo read the connection table you need\r\n\t- any valid user access_token with the read_stream extended permission.\r\nNote: You can only get connection information for the current user. This means that source_id should correspond to the user ID of the current user session.";

                        // Cookies block: 5 columns. Only uid, position 1, passes true; expires is
                        // typed "int".
                        columns = new List<ColumnInfo>();
                        allTableColumns["cookies"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID associated with the cookie.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the cookie.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("value", "string", false, string.Empty, "The value of the cookie.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("expires", "int", false, string.Empty, "Time stamp when the cookie should expire. If not specified, the cookie never expires.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("path", "string", false, string.Empty, "Path relative to the application's callback URL, with which the cookie should be associated. Default value is /", -1, 5, -1, false, -1, -1));
                        // The example query names all five columns, uid, name, value, expires and
                        // path, and leaves the uid value as a <uid> placeholder.
                        tableComments["cookies"] = "A list of cookies that were set for the user as represented in FQL.\r\nTo access this table you need:\r\n\t- a valid access token with basic permissions.\r\nExamples\r\nUse this query to receive a list with detailed information of all cookies that have been set for this user:\r\nselect uid, name, value, expires, path from cookies where uid = <uid>";

                        // Developer block: 3 columns. developer_id and application_id, positions 1
                        // and 2, pass true; role does not.
                        columns = new List<ColumnInfo>();
                        allTableColumns["developer"] = columns;
                        columns.Add(new ColumnInfo("developer_id", "string", true, string.Empty, "The user ID.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("application_id", "string", true, string.Empty, "The application ID.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("role", "string", false, string.Empty, "The role that the user has for this application, one of:\r\n\t- administrators\r\n\t- developers\r\n\t- testers\r\n\t- insights users", -1, 3, -1, false, -1, -1));
                        // The two example queries each filter on one of the two flagged columns,
                        // developer_id in the first and application_id in the second, and read
                        // role.
                        tableComments["developer"] = "An FQL table that represents user roles for applications in the Facebook Developer application.\r\nTo read the developer table you need one of the following:\r\n\t- a valid user access_token with basic permissions, which allows you to return a list of all applications for which the current session user has a role defined\r\n\t- a valid application access_token, which allows you to return a list of all users who have a role defined for the application\r\nExamples\r\nWith a user access_token, use this query to list all application id's and roles for which the current user has a role defined\r\nSELECT application_id, role FROM developer WHERE developer_id = me()\r\nWith an application access_token, use this query to list all user id's and their roles for the application\r\nSELECT developer_id, role FROM developer WHERE application_id = 2227470867";

                        // Domain block: 2 columns, both passing true as the third argument.
                        columns = new List<ColumnInfo>();
                        allTableColumns["domain"] = columns;
                        columns.Add(new ColumnInfo("domain_id", "int", true, string.Empty, "The domain id.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("domain_name", "string", true, string.Empty, "The domain name.", -1, 2, -1, false, -1, -1));
                        // The example query reads domain_id filtered by domain_name, the two
                        // columns declared above.
                        tableComments["domain"] = "The domain table provides a read-only mapping between domain names and the Facebook-generated IDs associated with them. This table is analogous to the Domain object in the Graph API. Query this table to get domain IDs for which to query domain metrics from the insights FQL table.\r\nExample\r\nSELECT domain_id FROM domain WHERE domain_name='www.facebook.com'";

                        // Domain_admin block: 2 columns, owner_id and domain_id, both passing
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["domain_admin"] = columns;
                        columns.Add(new ColumnInfo("owner_id", "int", true, string.Empty, "The ID of the profile who owns the domain. This can be a page, application, or user ID.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("domain_id", "int", true, string.Empty, "The ID of the domain being queried.", -1, 2, -1, false, -1, -1));
                        // The example query reads domain_id filtered by owner_id, using both
                        // declared columns.
                        tableComments["domain_admin"] = "The domain_admin table provides a read-only lookup of all Facebook-generated IDs claimed by a given user ID. Query this table to get domain IDs for which to query domain metrics from the insights FQL table.\r\nExample\r\nSELECT domain_id FROM domain_admin WHERE owner_id=202726";

                        // Event block: 21 columns. Only eid, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["event"] = columns;
                        columns.Add(new ColumnInfo("eid", "int", true, string.Empty, "The ID of the event being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the event being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tagline", "string", false, string.Empty, "The tagline or summary of the event being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("nid", "int", false, string.Empty, "The network ID of the event being queried.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small", "string", false, string.Empty, "The URL to the small-sized profile picture for the event being queried. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big", "string", false, string.Empty, "The URL to the largest-sized profile picture for the event being queried. The image can have a maximum width of 200px and a maximum height of 600px. This URL may be blank.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_square", "string", false, string.Empty, "The URL to the square-sized profile picture for the event being queried. The image is returned with a width and height of 50px.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic", "string", false, string.Empty, "The URL to the medium-sized profile picture for the event being queried. The image can have a maximum width of 100px and a maximum height of 300px. This URL may be blank.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("host", "string", false, string.Empty, "The name of the host of the event being queried.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the event being queried.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("event_type", "string", false, string.Empty, "The category of the event being queried.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("event_subtype", "string", false, string.Empty, "The event type for the event being queried.", -1, 12, -1, false, -1, -1));
                        // start_time, end_time and update_time are typed "time", while the
                        // creator's user ID is typed "int".
                        columns.Add(new ColumnInfo("start_time", "time", false, string.Empty, "The starting date and time of the event being queried.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("end_time", "time", false, string.Empty, "The ending date and time of the event being queried.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("creator", "int", false, string.Empty, "The user ID of the creator of the event being queried.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("update_time", "time", false, string.Empty, "The time that the event being queried was last updated.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("location", "string", false, string.Empty, "The location of the event being queried.", -1, 17, -1, false, -1, -1));
                        // venue is the only "array" column in this table; the two flags at
                        // positions 20 and 21 are "bool".
                        columns.Add(new ColumnInfo("venue", "array", false, string.Empty, "The venue where the event being queried is being held. Contains one or more of the following fields: street, city, state, zip, country,latitude, and longitude.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("privacy", "string", false, string.Empty, "The privacy setting of the event being queried, indicating whether the event is OPEN, CLOSED, or SECRET.", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("hide_guest_list", "bool", false, string.Empty, "Indicates whether the guest list on the event's page is hidden..", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_invite_friends", "bool", false, string.Empty, "Indicates whether or not the viewer can invite friends to the event.", -1, 21, -1, false, -1, -1));
                        // The example query names name, venue, location and start_time and filters
                        // on eid, all within the 21 columns.
                        tableComments["event"] = "An event which users can attend as represented in FQL.\r\nThe User and Page objects have an equivalent events connection which gives a summary of associated events. You can access additional information on these events by querying them by ID, which will return an object of type Event.\r\nTo read the event table you need\r\n\t- no access_token is required if the event is public.\r\n\t- a valid user access_token for a user who can see the event if it has restricted visibility\r\n\t- an application access_token for your app if your app created the event\r\nExample\r\nAn event on the Facebook Engineering Page:\r\nThe \"Pushing millions of lines of code five days a week tech talk\" event\r\nSELECT name, venue, location, start_time FROM event WHERE eid = 209798352393506";

                        // Event_member block: 4 columns. uid and eid, positions 1 and 2, pass
                        // true; both are typed "string" here although event types its eid as
                        // "int".
                        columns = new List<ColumnInfo>();
                        allTableColumns["event_member"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID of the user for the event being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("eid", "string", true, string.Empty, "The ID of the event being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("rsvp_status", "string", false, string.Empty, "The reply status of the user for the event being queried. There are four possible return values: attending, unsure, declined, and not_replied.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("start_time", "time", false, string.Empty, "The timestamp when the event began or will begin. This is particularly useful as a WHERE filter to speed up your query when querying for one or more user's events. But it cannot be used when querying for users invited to a particular event.", -1, 4, -1, false, -1, -1));
                        // The example query reads eid, uid and rsvp_status, and the text ends with
                        // a semicolon after the query.
                        tableComments["event_member"] = "Contains the list of attendees for an event in FQL and can be queried by user or by event.\r\nThe User and Page Graph API objects have an equivalent events connection of type Event.\r\nTo read the event_member table you need\r\n\t- A generic access_token for public events (those whose privacy is set to OPEN)\r\n\t- The user_events permission for non-public events or to see all events a user is attending\r\n\t- The friends_events permission for non-public events of the user's friends or to see all events your app's user's friends are attending\r\nExample\r\nAn event on the Facebook Engineering Page:\r\nTo see the RSVP list for the \"Pushing millions of lines of code five days a week tech talk\" event\r\nselect eid, uid, rsvp_status from event_member where eid = 209798352393506;";

                        // Family block: 5 columns. Only profile_id, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["family"] = columns;
                        columns.Add(new ColumnInfo("profile_id", "string", true, string.Empty, "The ID of the user being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid", "string", false, string.Empty, "The user ID of the relative, which is returned if the relationship is confirmed and links to another profile.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the relative, which is returned if the relationship is not linked to another profile.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("birthday", "string", false, string.Empty, "The birthday of the relative, which is returned if the relationship is not linked to another profile.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("relationship", "string", false, string.Empty, "A string describing how the relative is related to the user being queried.", -1, 5, -1, false, -1, -1));
                        // Both example queries leave the user as a <uid> placeholder and use only
                        // the five declared columns.
                        tableComments["family"] = "Detailed information about a user's family as represented in FQL.\r\nIn the Graph API the family information of a user can be found using the family connection of the user object.\r\nTo read the family table you need\r\n\t- an access token with basic permissions\r\n\t- the extended permission 'user_relationships'\r\nExamples\r\nUse this query to retrieve a list of all family members listed for the user.\r\nSELECT profile_id, relationship FROM family WHERE profile_id = <uid>\r\nUse this query to retrieve a list of all family members that are not linked to actual profiles.\r\nSELECT uid, name, birthday FROM family WHERE profile_id = <uid>";

                        // Friend block: 2 columns, uid1 and uid2, both typed "int" and both
                        // passing true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["friend"] = columns;
                        columns.Add(new ColumnInfo("uid1", "int", true, string.Empty, "The user ID of the first user in a particular friendship link.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid2", "int", true, string.Empty, "The user ID of the second user in a particular friendship link.", -1, 2, -1, false, -1, -1));
                        // Both example queries use only uid1 and uid2, the two columns declared
                        // above.
                        tableComments["friend"] = "An FQL table that can be used to return a list of a user's friends or to show whether two users are friends.\r\nIf this table is queried with two user IDs and they are not friends, it will return an empty array.\r\nThe User Graph API object has an equivalent friends connection.\r\nTo read the friend table you need\r\n\t- any valid access_token to retrieve friends of the current session user\r\nThis is the only user that this table can be queried for, the friends of friends cannot be retrieved.\r\nExamples\r\nThe friends of the currently logged in user:\r\nSELECT uid2 FROM friend WHERE uid1 = me()\r\nDetermine whether the currently logged in user is friends with another user, Bret Taylor:\r\nSELECT uid1, uid2 FROM friend WHERE uid1 = me() AND uid2 = 220439";

                        // Friend_request block: 5 columns. Only uid_to, position 1, passes true;
                        // unread is typed "bool" and time "time".
                        columns = new List<ColumnInfo>();
                        allTableColumns["friend_request"] = columns;
                        columns.Add(new ColumnInfo("uid_to", "string", true, string.Empty, "The ID of the user receiving the friend request.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid_from", "string", false, string.Empty, "The ID of the user making the friend request.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("time", "time", false, string.Empty, "A unix timestamp indicating when the friend request was sent.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "An optional message sent by the user with the friend request.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread", "bool", false, string.Empty, "Returns true if the user has not yet seen the friend request. Only available if the uid_toparameter is set to the logged-in user", -1, 5, -1, false, -1, -1));
                        // The two example queries use uid_from, time, message and uid_to, all
                        // among the 5 columns. The second filters on uid_from even though only
                        // uid_to is flagged true.
                        tableComments["friend_request"] = "An FQL table which shows the pending friend requests sent by or to the current session user.\r\nTo read the friend_request table you need:\r\n\t- read_requests permissions for any friend requests that are sent by or to the current session user.\r\nNote: You can only query this table when:\r\n\t- uid_to is specified as the current session user or\r\n\t- uid_from is specified as the current session user and uid_to is a particular user (if no request exists, this will return a blank array)\r\nIf the current session user has hidden a friend request it will not be returned in this table.\r\nExamples\r\nAll pending friend requests sent to the current session user\r\nSELECT uid_from, time, message FROM friend_request WHERE uid_to = me()\r\nA pending friend request sent by the current session user to another user\r\nSELECT time, message FROM friend_request WHERE uid_from = me() AND uid_to = \"204686\"";

                        // Friendlist block: 4 columns. owner and flid, positions 1 and 2, pass
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["friendlist"] = columns;
                        columns.Add(new ColumnInfo("owner", "string", true, string.Empty, "The ID of the user who created the friend list.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("flid", "string", true, string.Empty, "The ID of the friend list. Note: This is only indexable for friend lists belonging to the current session user", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the friend list.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of the friends list; Possible values are: close_friends, acquaintances, restricted,user_created, education, work, current_city or family.", -1, 4, -1, false, -1, -1));
                        // The example query reads flid, owner and name, all among the four
                        // columns.
                        tableComments["friendlist"] = "An FQL table which returns any friend lists created by the current session user.\r\nThe User Graph API object has a connection friendlist of type Friendlist which contains similar information.\r\nTo read the friendlist table you need\r\n\t- read_friendlists permissions to query any friend list that belongs to the current session user.\r\nImportant: You cannot expose this information to anyone but the logged-in user, as it is private and to do so would break ourPlatform Policies\r\nExample\r\nRetrieve all friend lists created by the current session user\r\nSELECT flid, owner, name FROM friendlist WHERE owner=me()";

                        // Friendlist_member block: 2 columns. Only flid, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["friendlist_member"] = columns;
                        columns.Add(new ColumnInfo("flid", "string", true, string.Empty, "The ID of the friendlist.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid", "string", false, string.Empty, "The user ID of the friend list member.", -1, 2, -1, false, -1, -1));
                        // The example's subquery reads flid from friendlist by owner, so it relies
                        // on the friendlist block above for those two columns.
                        tableComments["friendlist_member"] = "An FQL table which shows whether a user is a member of a friend list.\r\nThe User Graph API object has a connection friendlist of type Friendlist which contains similar information.\r\nTo read the friendlist_member table you need\r\n\t- read_friendlists permissions to query any friendlist that belongs to the current session user.\r\nImportant: You cannot expose this information to anyone but the logged-in user, as it is private and to do so would break ourPlatform Policies\r\nExample\r\nThe members of all friendlists owned by the current session user\r\nSELECT uid, flid FROM friendlist_member WHERE flid IN (SELECT flid FROM friendlist WHERE owner=me())";

                        // Group block: 21 columns. Only gid, position 1, passes true; venue is the
                        // one "object" column.
                        columns = new List<ColumnInfo>();
                        allTableColumns["group"] = columns;
                        columns.Add(new ColumnInfo("gid", "int", true, string.Empty, "The group ID of the group being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the group being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("nid", "int", false, string.Empty, "The network ID for the network to which the group being queried belongs, if any.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small", "string", false, string.Empty, "The URL to the smallest-sized photo for the group being queried. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big", "string", false, string.Empty, "The largest-sized photo for the group being queried. The image can have a maximum width of 200px and a maximum height of 600px. This URL may be blank.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic", "string", false, string.Empty, "The medium-sized photo for the group being queried. The image can have a maximum width of 100px and a maximum height of 300px. This URL may be blank.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the group being queried.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("group_type", "string", false, string.Empty, "The category of the group being queried.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("group_subtype", "string", false, string.Empty, "The group type for the group being queried.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("recent_news", "string", false, string.Empty, "The contents of the Recent News field of the group being queried.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("creator", "int", false, string.Empty, "The user ID of the user who created the group being queried.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("update_time", "time", false, string.Empty, "The last time the group being queried was updated.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("office", "string", false, string.Empty, "The location of the office of the group being queried.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("website", "string", false, string.Empty, "The URL for the Web site of the group being queried.", -1, 14, -1, false, -1, -1));
                        // venue is typed "object" here, while the event table types its venue as
                        // "array". Type text is chosen per table, not per column name.
                        columns.Add(new ColumnInfo("venue", "object", false, string.Empty, "The venue of the group being queried. This is an object containing street,city, state, country, zip, latitude, and longitude fields.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("privacy", "string", false, string.Empty, "The privacy setting of the group being queried, indicating whether the group isOPEN, CLOSED, or SECRET.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon", "string", false, string.Empty, "The URL of the bookmark icon for the group being queried. The maximum dimensions will be 16px height and 16px width.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon34", "string", false, string.Empty, "The URL of the bookmark icon for the group being queried. The maximum dimensions will be 34px height and 34px width. If a 34x34 size icon is unavailable this field will have the same value as icon)", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon68", "string", false, string.Empty, "The URL of the bookmark icon for the group being queried. The maximum dimensions will be 68px height and 68px width. If a 68x68 size icon is unavailable this field will have the same value as icon)", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("email", "string", false, string.Empty, "The email address to upload content to the group being queried. Note that only an existing members of the group will be able to use this email address to upload content.)", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("version", "string", false, string.Empty, "The group version. New groups are versioned > 0.", -1, 21, -1, false, -1, -1));
                        // The example query reads gid, name, description and pic_small, all among
                        // the 21 columns.
                        tableComments["group"] = "A group which users can join as represented in FQL.\r\nThe User Graph API object has an equivalent groups connection which gives a list of groups that user is a member of. You can access additional information on these groups by querying them by ID, which will return an object of type Group.\r\nTo read the group table you need\r\n\t- any valid access_token if the group is public (i.e. the group's privacy setting is OPEN)\r\n\t- user_groups permission for a user's non-public groups or to see the bookmark_order or unread fields for a user's groups\r\n\t- friends_groups permission to see a user's friend's group membership\r\nExample\r\nTo see some of the fields of the \"Facebook Developers\" group\r\nselect gid, name, description, pic_small from group where gid = 146797922030397";

                        // Group_member block: 6 columns. uid and gid, positions 1 and 2, pass
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["group_member"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID of the member of the group being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("gid", "string", true, string.Empty, "The ID of the group being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("administrator", "bool", false, string.Empty, "Returns true if the user is an administrator of the group.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("positions", "string", false, string.Empty, "Any positions taken by the member of the group being queried. Possible values areOWNER, ADMIN or OFFICER", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread", "int", false, string.Empty, "A count of items in this group which have not been read by the user. This field requires the user_groups permission, and is only present when you query byuid", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("bookmark_order", "int", false, string.Empty, "The order in which the group appears in the user's list of groups. This field requires the user_groups permission, and is only present when you query by uid", -1, 6, -1, false, -1, -1));
                        // The example query reads gid and uid and ends with a limit of 50 rows.
                        tableComments["group_member"] = "Contains the list of members for a group in FQL and can be queried by user or by group.\r\nThe Group object in the Graph API has an equivalent members connection which is an array containing id, name andadministrator fields.\r\nTo read the group_member table you need:\r\n\t- any valid access_token if the group is public (i.e. the group's privacy setting is OPEN)\r\n\t- user_groups permission for a user's non-public groups or to see the bookmark_order or unread fields for a user's groups\r\n\t- friends_groups permission for a user's friend's non-public groups\r\nExample\r\nTo see a selection of members of the \"Facebook Developers\" group\r\nselect gid, uid from group_member where gid = 146797922030397 limit 50";

                        // Insights block: 5 columns. object_id, metric, end_time and period,
                        // positions 1 to 4, all pass true; only value is left false.
                        columns = new List<ColumnInfo>();
                        allTableColumns["insights"] = columns;
                        columns.Add(new ColumnInfo("object_id", "int", true, string.Empty, "The object for which you are retrieving metrics.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("metric", "string", true, string.Empty, "The usage data to retrieve.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("end_time", "int", true, string.Empty, "The end of the period during which the metrics were collected, expressed as a unix time (which should always be midnight, Pacific Daylight Time) or using the functionend_time_date() which takes a date string in 'YYYY-MM-DD' format.\r\nExample: To obtain data for the 24-hour period starting on September 15th at 00:00 (i.e. 12:00 midnight) and ending on September 16th at 00:00 (i.e. 12:00 midnight), specify 1284620400 as the end_time and 86400 as the period.", -1, 3, -1, false, -1, -1));
                        // The period values in the description are whole days in seconds: 86400 is
                        // 24 × 60 × 60, 604800 is 7 × 86400, and 2592000 is 30 × 86400. The value
                        // 0 stands for lifetime.
                        columns.Add(new ColumnInfo("period", "int", true, string.Empty, "The length of the period during which the metrics were collected, expressed in seconds as one of 86400 (day), 604800 (week), 2592000 (month) or 0 (lifetime) or using the function period() which takes one of the strings day, week, month or lifetime.\r\nNote: Each metric may not have all periods available.", -1, 4, -1, false, -1, -1));
                        // value is the only column in this method whose type text is "mixed".
                        columns.Add(new ColumnInfo("value", "mixed", false, string.Empty, "The value of the requested metric.", -1, 5, -1, false, -1, -1));
                        // The first example query calls end_time_date and period, so it relies on
                        // those functions as well as on the four flagged columns. This text is one
                        // of the few here that ends with a trailing \r\n.
                        tableComments["insights"] = "Note: we are deprecating some old insights. These metrics are marked as deprecated throughout this document. After 12/21/2011, data for these metrics won't be available prior to 07/19/2011 -- please download this data before this date. These insights will be completely removed from API after 02/15/2012.\r\nAn FQL table containing statistics about Applications, Pages, and Domains with 30 or more connections. Graph API objects have an equivalent Insights connection type. The Metrics section contains a complete list of available metrics.\r\nTo read insights you need:\r\n\t- Any valid access_token for the publicly available application_active_users metric\r\n\t- An app access_token for all app insights app\r\n\t- read_insights permissions for all apps, Pages and domains owned by the current session user\r\nUse Facebook Insights to claim your domain.\r\nExample\r\nThe application_active_users metric on the Graffiti App for the month up to and including June 26, 2011:\r\nSELECT metric, value FROM insights WHERE object_id=2439131959 AND metric='application_active_users' AND end_time=end_time_date('2011-06-26') AND period=period('month')\r\nThe page_like_adds metric for the day April 26, 2010:\r\nSELECT metric, value FROM insights WHERE object_id=111605505520003 AND metric='page_like_adds' AND end_time=1272351600 AND period=86400\r\n";

                        // Like block: 4 columns. object_id, post_id and user_id, positions 1 to 3,
                        // pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["like"] = columns;
                        columns.Add(new ColumnInfo("object_id", "string", true, string.Empty, "The object_id of a video, note, link, photo, or album.\r\nNote: For photos and albums, the object_id is a different field from the photo tablepid field and the album table aid field, use the specified object_id from those tables instead.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("post_id", "string", true, string.Empty, "The id of a post on Facebook. This can be a stream post containing a status, video, note, link, photo, or photo album.\r\nNote: These post IDs must be queried from the stream FQL table.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("user_id", "int", true, string.Empty, "The user who likes this object.\r\nNote: Indexable only for the current session user with read_stream permission.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_type", "string", false, string.Empty, "The type of the liked object. One of: photo, album, event, group, note, link,video, application, status, check-in, review, comment, post", -1, 4, -1, false, -1, -1));
                        // The two example queries read user_id, object_id and post_id, the three
                        // flagged columns.
                        tableComments["like"] = "An FQL table that returns the IDs of users who like a given object (video, note, link, photo, or album).\r\nThe Post, Video, Note, Link, Photo and Album Graph API objects contain an equivalent connection called likes.\r\nTo read the likes table you need\r\n\t- any valid access_token if it is public (visible to anyone on Facebook).\r\n\t- any valid access_token for the current session user if it is not public and is visible to the user.\r\n\t- read_stream permissions to query user_id as an indexable field.\r\nExample\r\nThe likes for an album on the Facebook Page:\r\nSELECT user_id FROM like WHERE object_id=\"122706168308\"\r\nThe likes of the current session user:\r\nSELECT user_id, object_id, post_id FROM like WHERE user_id=me()";

                        // Link block: 9 columns. link_id and owner, positions 1 and 2, pass true;
                        // image_urls is the one "array" column.
                        columns = new List<ColumnInfo>();
                        allTableColumns["link"] = columns;
                        columns.Add(new ColumnInfo("link_id", "string", true, string.Empty, "The unique identifier for the link.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner", "int", true, string.Empty, "The user ID for the user who posted the link.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner_comment", "string", false, string.Empty, "The comment the owner made about the link.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The time the user posted the link.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("title", "string", false, string.Empty, "The title of the link, as taken from the site's title meta tag.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("summary", "string", false, string.Empty, "A summary of the link, as taken from the site's description meta tag.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("url", "string", false, string.Empty, "The actual URL for the link.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("picture", "string", false, string.Empty, "The URL to the thumbnail image that is displayed by default", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("image_urls", "array", false, string.Empty, "The URLs to the images associated with the link, as taken from the site's link tag.", -1, 9, -1, false, -1, -1));
                        // The example query names eight of the nine columns and leaves out only
                        // picture.
                        tableComments["link"] = "An FQL table containing the links a user has posted.\r\nThe User object has an equivalent links connection of type Link.\r\nTo read the link table you need\r\n\t- any valid access_token if the link is public\r\n\t- read_stream permissions if the link is not public\r\nExample\r\nA link shared by Dana Sample.\r\nSELECT link_id, owner, owner_comment, created_time, title, summary, url, image_urls FROM link WHERE link_id = 114961875194024";

                        // Link_stat block: 9 columns. Only url, position 1, passes true; all the
                        // counts and comments_fbid are typed "int".
                        columns = new List<ColumnInfo>();
                        allTableColumns["link_stat"] = columns;
                        columns.Add(new ColumnInfo("url", "string", true, string.Empty, "The URL to the Web page users can share with Facebook Share. This is the indexable field in the table, so you must specify it in your query's WHERE clause. To specify more than one URL, you must use the IN operator in the query's WHERE clause.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("normalized_url", "string", false, string.Empty, "The normalized URL for the page being shared.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("share_count", "int", false, string.Empty, "The number of times users have shared the page on Facebook.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("like_count", "int", false, string.Empty, "The number of times Facebook users have \"Liked\" the page, or liked any comments or re-shares of this page.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("comment_count", "int", false, string.Empty, "The number of comments users have made on the shared story.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("total_count", "int", false, string.Empty, "The total number of times the URL has been shared, liked, or commented on.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("click_count", "int", false, string.Empty, "The number of times Facebook users have clicked a link to the page from a share or like.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("comments_fbid", "int", false, string.Empty, "The object_id associated with comments plugin comments for this url. This can be used to query for comments using the comment FQL table.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("commentsbox_count", "int", false, string.Empty, "The number of comments from a comments box on this URL. This only includes top level comments, not replies.", -1, 9, -1, false, -1, -1));
                        // The example query names all nine columns, split over two lines of text,
                        // and the description ends with a trailing \r\n.
                        tableComments["link_stat"] = "An FQL table containing counts that show how users on Facebook are interacting with a given link.\r\nExample\r\nRetrieve link stats for facebook.com:\r\nSELECT url, normalized_url, share_count, like_count, comment_count, total_count,\r\ncommentsbox_count, comments_fbid, click_count FROM link_stat WHERE url=\"facebook.com\"\r\n";

                        // Mailbox_folder block: 5 columns. folder_id and viewer_id, positions 1
                        // and 2, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["mailbox_folder"] = columns;
                        columns.Add(new ColumnInfo("folder_id", "string", true, string.Empty, "The ID of the folder being queried. The ID can be one of: 0 (for Inbox), 1 (for Outbox), or 4 (for Updates).", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("viewer_id", "int", true, string.Empty, "The ID of the user whose Inbox you are querying.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "A short description of the folder being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread_count", "int", false, string.Empty, "The number of unread threads in the folder being queried.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("total_count", "int", false, string.Empty, "The number of total threads.", -1, 5, -1, false, -1, -1));
                        // The example query names all five columns and filters on the two flagged
                        // ones.
                        tableComments["mailbox_folder"] = "An FQL table containing information about a user's mailbox folders. The Graph API User object has an inbox connection that refers to the user's inbox folder.\r\nTo read mailbox_folder you need\r\n\t- read_mailbox permissions\r\nExample\r\nRetrieve the number of unread inbox messages for the current user:\r\nSELECT name, unread_count, total_count FROM mailbox_folder WHERE folder_id = 0 and viewer_id = me()\r\n";

                        // Message block: 7 columns. message_id and thread_id, positions 1 and 2,
                        // pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["message"] = columns;
                        columns.Add(new ColumnInfo("message_id", "string", true, string.Empty, "A unique ID for the message being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thread_id", "string", true, string.Empty, "The ID of the thread the message belongs to.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("author_id", "int", false, string.Empty, "The ID of the user who wrote this message.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("body", "string", false, string.Empty, "The content of the message.", -1, 4, -1, false, -1, -1));
                        // created_time is typed "int" in this table although its description calls
                        // it a unix timestamp.
                        columns.Add(new ColumnInfo("created_time", "int", false, string.Empty, "The time the message was sent (represented as a unix timestamp)", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attachment", "array", false, string.Empty, "An array of information about the attachment to the message. This is the attachment that Facebook returns.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("viewer_id", "string", false, string.Empty, "The ID of the user whose Inbox you are querying. Defaults to session user.", -1, 7, -1, false, -1, -1));
                        // The three example queries use <your_message_id>, <your_thread_id> and
                        // <thread_id> placeholders. The last one names all seven columns.
                        tableComments["message"] = "Information about messages in a thread as represented in FQL.\r\nThe Message Graph API object provides similar information.\r\nTo access the message table you need\r\n\t- read_mailbox permissions\r\nExample\r\nGet a list of threads for a given message_id\r\nSELECT message_id, thread_id FROM message WHERE message_id = <your_message_id>\r\nGet a list of messages for a given thread id\r\nSELECT message_id FROM message WHERE thread_id = <your_thread_id>\r\nGet detailed information about a thread\r\nSELECT message_id, thread_id, author_id, body, created_time, attachment, viewer_id FROM message WHERE thread_id = <thread_id>";

                        // Note block: 7 columns. uid and note_id, positions 1 and 2, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["note"] = columns;
                        columns.Add(new ColumnInfo("uid", "int", true, string.Empty, "The user ID of the current user.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("note_id", "string", true, string.Empty, "The unique identifier for the note.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The time the user created the note as a UNIX timestamp.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "time", false, string.Empty, "The most recent time the user edited the note as a UNIX timestamp.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("content", "string", false, string.Empty, "The body of the note in plaintext.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("content_html", "string", false, string.Empty, "The body of the note with HTML tags.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("title", "string", false, string.Empty, "The title of the note.", -1, 7, -1, false, -1, -1));
                        // The example query names all seven columns and filters on note_id with a
                        // quoted value, matching its "string" type text.
                        tableComments["note"] = "An FQL table containing the notes that the current user has written.\r\nThe User object has an equivalent notes connection of type Note.\r\nTo read the note table you need\r\n\t- any valid access_token if it is public note written by a page.\r\n\t- user_notes permissions if it is a written by the user.\r\n\t- friend_notes permissions if it is a written by the user's friend.\r\nExample\r\nThe note announcing Facebook for iPhone 3.0.\r\nSELECT uid, note_id, title, content_html, content, created_time, updated_time FROM note WHERE note_id=\"122788341354\"";

                        // Notification block: 16 columns. Only recipient_id, at position 3, passes
                        // true; the first column, notification_id, is false.
                        columns = new List<ColumnInfo>();
                        allTableColumns["notification"] = columns;
                        columns.Add(new ColumnInfo("notification_id", "string", false, string.Empty, "The ID of the notification. This ID is not globally unique, so the recipient_id must be specified in addition to it.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sender_id", "int", false, string.Empty, "The user ID of the sender of the notification.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("recipient_id", "int", true, string.Empty, "The user ID of the recipient of the notification. It is always the current session user.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The time the notification was originally sent. Notifications older than 7 days are deleted and will not be returned via this table.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "time", false, string.Empty, "The time the notification was originally sent, or the time the notifications were hidden or unhidden by the user, whichever is later.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("title_html", "string", false, string.Empty, "The main body of the notification in HTML.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("title_text", "string", false, string.Empty, "The plaintext version of title_html, with all HTML tags stripped out.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("body_html", "string", false, string.Empty, "Any additional content the notification includes, in HTML.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("body_text", "string", false, string.Empty, "The plaintext version of body_html, with all HTML tags stripped out.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("href", "string", false, string.Empty, "The URL associated with the notification. This is usually a location where the user can interact with the subject of the notification.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_id", "int", false, string.Empty, "The ID of the application associated with the notification. This may be a third-party application or a Facebook application (for example, Wall).", -1, 11, -1, false, -1, -1));
                        // is_unread and is_hidden are typed "bool", and the example query in the
                        // description compares them with 1 and 0.
                        columns.Add(new ColumnInfo("is_unread", "bool", false, string.Empty, "Indicates whether the notification has been marked as read. Use notifications.markRead to mark a notification as read.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_hidden", "bool", false, string.Empty, "Indicates whether the user hid the associated application's notifications.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "string", false, string.Empty, "The object id of the notification.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_type", "string", false, string.Empty, "The object type (e.g. stream, photo, event etc.) of the notification.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon_url", "string", false, string.Empty, "The URL associated with the notification's icon.", -1, 16, -1, false, -1, -1));
                        // The example query spreads over six lines of text and uses <uid> and
                        // <time> placeholders. Every column it names is among the 16 above.
                        tableComments["notification"] = "The current user's notifications as represented in FQL.\r\nThe User object has an equivalent notifications connection.\r\nTo read the notification table you need manage_notifications permissions.\r\nNotes:\r\n\t- You can identify app-to-user notifications because for those notifications, both the sender_id and the recipient_id contain the same user ID.\r\n\t- Facebook deletes notifications older than 7 days, so only notifications less than a week old get returned in a query on this table.\r\n\t- For Facebook applications (like Photos or Wall), the notification is always sent in the user's language and locale that were set at the time the notification was sent.\r\nExample\r\nGet a user's notifications that are not hidden, are unread, and were created after a certain time.\r\nSELECT notification_id, sender_id, title_html, body_html, href\r\nFROM notification\r\nWHERE recipient_id=<uid>\r\nAND is_unread = 1\r\nAND is_hidden = 0\r\nAND created_time > <time>";

                        // Object_url block: 4 columns. url and id, positions 1 and 2, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["object_url"] = columns;
                        columns.Add(new ColumnInfo("url", "string", true, string.Empty, "The URL for the webpage being queried", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("id", "int", true, string.Empty, "The ID of the Graph object represented by the URL", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of object the URL represents (note: 'Page' incorporates any URL with an 'og:type' specified)", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("site", "string", false, string.Empty, "The normalized domain name the URL is on", -1, 4, -1, false, -1, -1));
                        // The two example queries read all four columns, once filtered by url and
                        // once by id, the two flagged columns.
                        tableComments["object_url"] = "Information about an Open Graph URL as represented in FQL.\r\nIn the Graph API the same information can be accessed by querying the Open Graph URL or its object id directly, e.g.\r\nhttps://graph.facebook.com/http://developers.facebook.com\r\ndelivers the same result as\r\nhttps://graph.facebook.com/113167538713703\r\nNo access token is required.\r\nExample\r\nQuerying the Open Graph information of the developer website using the url\r\nSELECT url, id, type, site FROM object_url WHERE url = \"http://developers.facebook.com/\"\r\nQuerying the Open Graph information of the developer website using the object id\r\nSELECT url, id, type, site FROM object_url WHERE id = 111141618921610";

                        // Page block: 66 columns, the second largest list here. page_id, name and
                        // username, positions 1 to 3, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["page"] = columns;
                        columns.Add(new ColumnInfo("page_id", "int", true, string.Empty, "The ID of the Page.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", true, string.Empty, "The name of the Page.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("username", "string", true, string.Empty, "The username of the Page, eg. For www.facebook.com/platform the username is 'platform'.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the Page.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("categories", "array", false, string.Empty, "The categories of the Page.", -1, 5, -1, false, -1, -1));
                        // is_community_page is typed "string" here even though its description
                        // reads as a yes or no flag. The type text is passed as written, with no
                        // checking against the meaning.
                        columns.Add(new ColumnInfo("is_community_page", "string", false, string.Empty, "Indicates whether the Page is a community Page.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small", "string", false, string.Empty, "The URL to the small-sized picture for the Page. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big", "string", false, string.Empty, "The URL to the large-sized profile picture for the Page. The image can have a maximum width of 200px and a maximum height of 600px. This URL may be blank.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_square", "string", false, string.Empty, "The URL to the square profile picture for the Page. The image can have a maximum width and height of 50px. This URL may be blank.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic", "string", false, string.Empty, "The URL to the medium-sized profile picture for the Page. The image can have a maximum width of 100px and a maximum height of 300px. This URL may be blank.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_large", "string", false, string.Empty, "The URL to the largest-sized profile picture for the Page. The image can have a maximum width of 396px and a maximum height of 1188px. This URL may be blank.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_url", "string", false, string.Empty, "The profile URL for the Page.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("fan_count", "int", false, string.Empty, "The number of people who like the Page.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of Page.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("website", "string", false, string.Empty, "The URL to the Web site of the Page.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("has_added_app", "bool", false, string.Empty, "Indicates whether this Page has added the app making the query in a Page tab.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("general_info", "string", false, string.Empty, "General information provided by the Page.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_post", "bool", false, string.Empty, "Indicates whether the current session user can post on this Page.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("checkins", "int", false, string.Empty, "Number of checkins at a place represented by a Page.", -1, 19, -1, false, -1, -1));
                        // From here to mpg, most entries carry only a short note on which kind of
                        // page they apply to. Their positions run on from 20 to 66 without gaps.
                        columns.Add(new ColumnInfo("founded", "string", false, string.Empty, "Applicable to Companies.", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("company_overview", "string", false, string.Empty, "Applicable to Companies.", -1, 21, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("mission", "string", false, string.Empty, "Applicable to Companies.", -1, 22, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("products", "string", false, string.Empty, "Applicable to Companies.", -1, 23, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("location", "array", false, string.Empty, "Applicable to all Places.", -1, 24, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("parking", "array", false, string.Empty, "Applicable to Businesses and Places. Can be one of street, lot orvalet", -1, 25, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("hours", "array", false, string.Empty, "Applicable to Businesses and Places.", -1, 26, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pharma_safety_info", "string", false, string.Empty, "Applicable to Pharmaceutical companies.", -1, 27, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("public_transit", "string", false, string.Empty, "Applicable to Restaurants or Nightlife.", -1, 28, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attire", "string", false, string.Empty, "Applicable to Restaurants or Nightlife. Can be one of Casual,Dressy or Unspecified.", -1, 29, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("payment_options", "array", false, string.Empty, "Applicable to Restaurants or Nightlife.", -1, 30, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("culinary_team", "string", false, string.Empty, "Applicable to Restaurants or Nightlife", -1, 31, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("general_manager", "string", false, string.Empty, "Applicable to Restaurants or Nightlife.", -1, 32, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("price_range", "string", false, string.Empty, "Applicable to Restaurants or Nightlife. Can be one of $ (0-10), $$ (10-30), $$$ (30-50), $$$$ (50+) or Unspecified.", -1, 33, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("restaurant_services", "array", false, string.Empty, "Applicable to Restaurants.", -1, 34, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("restaurant_specialties", "array", false, string.Empty, "Applicable to Restaurants.", -1, 35, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("phone", "string", false, string.Empty, "Phone number provided by a Page.", -1, 36, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("release_date", "string", false, string.Empty, "Applicable to Films.", -1, 37, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("genre", "string", false, string.Empty, "Applicable to Films.", -1, 38, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("starring", "string", false, string.Empty, "Applicable to Films.", -1, 39, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("screenplay_by", "string", false, string.Empty, "Applicable to Films.", -1, 40, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("directed_by", "string", false, string.Empty, "Applicable to Films.", -1, 41, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("produced_by", "string", false, string.Empty, "Applicable to Films.", -1, 42, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("studio", "string", false, string.Empty, "Applicable to Films.", -1, 43, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("awards", "string", false, string.Empty, "Applicable to Films.", -1, 44, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("plot_outline", "string", false, string.Empty, "Applicable to Films.", -1, 45, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("season", "string", false, string.Empty, "Applicable to TV Shows.", -1, 46, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("network", "string", false, string.Empty, "Applicable to TV Shows.", -1, 47, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("schedule", "string", false, string.Empty, "Applicable to TV Shows.", -1, 48, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("written_by", "string", false, string.Empty, "Applicable to TV Shows.", -1, 49, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("band_members", "string", false, string.Empty, "Applicable to Bands.", -1, 50, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("hometown", "string", false, string.Empty, "Applicable to Bands.", -1, 51, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("current_location", "string", false, string.Empty, "Applicable to Bands.", -1, 52, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("record_label", "string", false, string.Empty, "Applicable to Bands.", -1, 53, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("booking_agent", "string", false, string.Empty, "Applicable to Bands.", -1, 54, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("press_contact", "string", false, string.Empty, "Applicable to Bands.", -1, 55, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("artists_we_like", "string", false, string.Empty, "Applicable to Bands.", -1, 56, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("influences", "string", false, string.Empty, "Applicable to Bands.", -1, 57, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("band_interests", "string", false, string.Empty, "Applicable to Bands.", -1, 58, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("bio", "string", false, string.Empty, "Applicable to Bands.", -1, 59, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("affiliation", "string", false, string.Empty, "Applicable to Pages representing People.", -1, 60, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("birthday", "string", false, string.Empty, "Applicable to Pages representing People.", -1, 61, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("personal_info", "string", false, string.Empty, "Applicable to Pages representing People.", -1, 62, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("personal_interests", "string", false, string.Empty, "Applicable to Pages representing People.", -1, 63, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("built", "string", false, string.Empty, "Applicable to Vehicles.", -1, 64, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("features", "string", false, string.Empty, "Applicable to Vehicles.", -1, 65, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("mpg", "string", false, string.Empty, "Applicable to Vehicles.", -1, 66, -1, false, -1, -1));
                        // The two example queries read name, fan_count, page_id and pic and filter
                        // on page_id or username, both flagged true above.
                        tableComments["page"] = "An FQL table that can be used to return information about a Facebook Page.\r\nThe Page Graph API object provides similar information to this table.\r\nTo read the page table you need\r\n\t- no access_token to get public information, or information about public pages that are not demographically restricted.\r\n\t- any valid access_token to get all information about a page that the current session user is able to see.\r\nExample\r\nPublic information about the Facebook Platform Page:\r\nSELECT name, fan_count FROM page WHERE page_id = 19292868552\r\nInformation about the Engineering Page retrieved by querying against its URL.\r\nSELECT page_id, pic FROM page WHERE username = \"Engineering\"";

                        // Page_admin block: 3 columns. uid and page_id, positions 1 and 2, pass
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["page_admin"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The User ID of an admin of a Page.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_id", "string", true, string.Empty, "The ID of a Page.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of the Page.", -1, 3, -1, false, -1, -1));
                        // The example query reads page_id and type filtered by uid, all three
                        // declared columns.
                        tableComments["page_admin"] = "An FQL table containing information about the pages that a user is an admin of.\r\nThe User Graph API object has a connection accounts which contains similar information.\r\nTo read the page_admin table you need\r\n\t- manage_pages permissions for the list of pages the current session user is an admin of.\r\nNote: We previously only required any valid access_token to query this table, however from September 22, 2011 we will be requiring the above permission. To avoid breaking changes, please start using that permission before then.\r\nExample\r\nThe list of pages that the current session user is an admin of:\r\nSELECT page_id, type from page_admin WHERE uid=me()";

                        // Page_blocked_user block: 2 columns. Only page_id, position 1, passes
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["page_blocked_user"] = columns;
                        columns.Add(new ColumnInfo("page_id", "string", true, string.Empty, "The ID of the Page to retrieve a list of blocked users for", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid", "string", false, string.Empty, "The ID of any user blocked by the Page", -1, 2, -1, false, -1, -1));
                        // Both example queries filter on page_id, and the second also on uid, the
                        // two declared columns.
                        tableComments["page_blocked_user"] = "An FQL table that can be used to return a list of a users that are blocked from a Facebook Page.\r\nThe Page Graph API object has an equivalent blocked connection that can also be used to block or unblock users.\r\nTo read the page_blocked_user table you need:\r\n\t- manage_pages permissions for the list of blocked users on any Pages that the current session user is an admin of\r\nExamples\r\nRetrieve the full list of users blocked by the Platform Page:\r\nSELECT uid FROM page_blocked_user WHERE page_id = 19292868552\r\nCheck if a specific user is blocked by the Platform Page (will return Users ID if true):\r\nSELECT uid FROM page_blocked_user WHERE page_id = 19292868552 AND uid = 220439";

                        // Page_fan block: 5 columns. Only uid, position 1, passes true;
                        // created_time is typed "time".
                        columns = new List<ColumnInfo>();
                        allTableColumns["page_fan"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID who has liked the Page being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("page_id", "string", false, string.Empty, "The ID of the Page being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of Page being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("profile_section", "string", false, string.Empty, "The profile section the Page is in on the user's profile..", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The unix time when the user liked this Page", -1, 5, -1, false, -1, -1));
                        // No example query here. The text lists only the tokens needed for the
                        // five columns.
                        tableComments["page_fan"] = "A Facebook user who likes a Page as represented in FQL.\r\nThe User object has an equivalent likes connection.\r\nTo read the page_fan table you need\r\n\t- any valid access_token if it is public (visible to anyone on Facebook).\r\n\t- user_likes permissions if querying the current user.\r\n\t- friends_likes permissions if querying a user's friend.";

                        // Permissions block: 2 columns. uid passes true, and the second entry is a
                        // single column literally named PERMISSION_NAME.
                        columns = new List<ColumnInfo>();
                        allTableColumns["permissions"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID of the current user, or the ID of the Page.", -1, 1, -1, false, -1, -1));
                        // The column list holds one generic entry, not one per permission. The
                        // example query in the description selects manage_pages and
                        // publish_stream, and neither name appears among the two columns declared
                        // here.
                        columns.Add(new ColumnInfo("PERMISSION_NAME", "bool", false, string.Empty, "Indicates whether the user granted your app a specific permission. Substitute the name of a specific permission for PERMISSION_NAME.", -1, 2, -1, false, -1, -1));
                        // The usage note explains the single PERMISSION_NAME entry above: the
                        // column list is abbreviated, with uid plus one column for each
                        // permission.
                        tableComments["permissions"] = "A representation of the permissions granted to your app by a User or Page represented in FQL.\r\nThe User object in the Graph API has an equivalent permissions connection which is an associative array of the granted permissions.\r\nThe permissions granted to your app by a User can also be subscribed to via real time updates in the Graph API.\r\nTo read the permissions table you need one of\r\n\t- a user access_token for a user of your app.\r\n\t- an app access_token for your app (described under App Login on the Authentication page.)\r\nUsage Note\r\nThe 'Columns' list below is abbreviated. In addition to the uid column, there is one virtual column in this table for eachpermission which is available to be requested by applications. A common use of this table is checking which of a set of desired permissions have been granted to your application.\r\nYour queries should be of the form\r\nselect <permissions> from permissions where uid = me()\r\nwhere <permissions> is a comma separated list of the permissions you wish to check.\r\nA full list of permissions can be found in the permissions documentation.\r\nExample\r\nTo see if the manage_pages and / or publish_stream permissions were granted to your app by the current user:\r\nselect manage_pages, publish_stream from permissions where uid = me()";

                        // Permissions_info block: 3 columns. Only permission_name, position 1,
                        // passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["permissions_info"] = columns;
                        columns.Add(new ColumnInfo("permission_name", "string", true, string.Empty, "The name of the extended permission.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("header", "string", false, string.Empty, "A descriptive header for the extended permission.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("summary", "string", false, string.Empty, "A longer description of the permission.", -1, 3, -1, false, -1, -1));
                        // Both example queries read permission_name, header and summary, all three
                        // declared columns.
                        tableComments["permissions_info"] = "Descriptive information about extended permissions as represented in FQL. You can get detailed info about some specific permissions or get a list of all the permissions supported by the platform.\r\nIn the Graph API those permissions are specified here.\r\nNo access token is required.\r\nExamples\r\nQuerying the description of the email extended permission.\r\nSELECT permission_name, header,summary FROM permissions_info WHERE permission_name=\"email\"\r\nGet a list and description of all available permissions.\r\nSELECT permission_name, header,summary FROM permissions_info WHERE permission_name";

                        // Photo block: 20 columns. pid and aid at positions 1 and 2 pass true, and
                        // so do object_id and album_object_id at positions 18 and 19. Flagged
                        // columns are not always at the front of a list.
                        columns = new List<ColumnInfo>();
                        allTableColumns["photo"] = columns;
                        columns.Add(new ColumnInfo("pid", "string", true, string.Empty, "The ID of the photo being queried. The pid cannot be longer than 50 characters.\r\nNote: Because the pid is a string, you should always wrap the pid in quotes when referenced in a query.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("aid", "string", true, string.Empty, "The ID of the album containing the photo being queried. The aid cannot be longer than 50 characters.\r\nNote: Because the aid is a string, you should always wrap the aid in quotes when referenced in a query.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner", "string", false, string.Empty, "The user ID of the owner of the photo being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_small", "string", false, string.Empty, "The URL to the thumbnail version of the photo being queried. The image can have a maximum width of 75px and a maximum height of 225px. This URL may be blank.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_small_width", "int", false, string.Empty, "Width of the thumbnail version, in px. This field may be blank.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_small_height", "int", false, string.Empty, "Height of the thumbnail version, in px. This field may be blank.", -1, 6, -1, false, -1, -1));
                        // The three image sizes each come as a URL column followed by width and
                        // height columns typed "int": src_small then src_big then src, at
                        // positions 4 to 12.
                        columns.Add(new ColumnInfo("src_big", "string", false, string.Empty, "The URL to the full-sized version of the photo being queried. The image can have a maximum width or height of 720px, increasing to 960px on 1st March 2012. This URL may be blank.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_big_width", "int", false, string.Empty, "Width of the full-sized version, in px. This field may be blank.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_big_height", "int", false, string.Empty, "Height of the full-sized version, in px. This field may be blank.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src", "string", false, string.Empty, "The URL to the album view version of the photo being queried. The image can have a maximum width or height of 130px. This URL may be blank.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_width", "int", false, string.Empty, "Width of the album view version, in px. This field may be blank.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_height", "int", false, string.Empty, "Height of the album view version, in px. This field may be blank.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("link", "string", false, string.Empty, "The URL to the page containing the photo being queried.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("caption", "string", false, string.Empty, "The caption for the photo being queried.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created", "time", false, string.Empty, "The date when the photo being queried was added.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("modified", "time", false, string.Empty, "The date when the photo being queried was last modified.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("position", "int", false, string.Empty, "The position of the photo in the album.", -1, 17, -1, false, -1, -1));
                        // object_id is typed "int" here but "string" in like and privacy, so joins
                        // across those tables do not share one declared type.
                        columns.Add(new ColumnInfo("object_id", "int", true, string.Empty, "The object_id of the photo.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("album_object_id", "int", true, string.Empty, "The object_id of the album the photo belongs to.", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("images", "array", false, string.Empty, "An array of objects containing width, height, source each representing the various photo sizes.", -1, 20, -1, false, -1, -1));
                        // The example query reads pid filtered by aid, matching the quoted aid
                        // value in the album example.
                        tableComments["photo"] = "Query this table to return information about a photo.\r\nA photo as represented in FQL.\r\nThe User, Page and Application Graph API objects have an equivalent photos connection of type Photo.\r\nIf you need to get photos associated with a group or event, query the photo_tag table.\r\nTo read the photo table you need\r\n\t- any valid access_token if it is public and owned by the Page.\r\n\t- user_photos permissions to access photos and albums uploaded by the user, and photos in which the user has been tagged.\r\n\t- friends_photos permissions to access friends' photos and photos in which the user's friends have been tagged.\r\nExample\r\nPhotos from the Facebook Page Album:\r\nThe \"Happy Lunar New Year 2011\" album photos\r\nSELECT pid FROM photo WHERE aid=\"20531316728_324257\"";

                        // Photo_tag block: 7 columns. pid and subject, positions 1 and 2, pass
                        // true; xcoord and ycoord are typed "float".
                        columns = new List<ColumnInfo>();
                        allTableColumns["photo_tag"] = columns;
                        columns.Add(new ColumnInfo("pid", "string", true, string.Empty, "The ID of the photo being queried. The pid cannot be longer than 50 characters.\r\nNote: Because the pid is a string, you should always wrap the pid in quotes when referenced in a query.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subject", "int", true, string.Empty, "For tagged users, use the user ID of the subject for the tag being queried. For photos associated with events or groups, use the eid or gid for subject.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "int", false, string.Empty, "The object_id of the photo being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("text", "string", false, string.Empty, "The content of the tag being queried. It contains either the name of the user tagged or the text tag.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("xcoord", "float", false, string.Empty, "The center of the tag's horizontal position, measured as a floating-point percentage from 0 to 100, from the left edge of the photo.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("ycoord", "float", false, string.Empty, "The center of the tag's vertical position, measured as a floating-point percentage from 0 to 100, from the top edge of the photo.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created", "time", false, string.Empty, "The date that the tag being queried was created.", -1, 7, -1, false, -1, -1));
                        // This description refers to sample queries further on in the text, but
                        // the string itself contains none; it ends with the note on groups and
                        // events.
                        tableComments["photo_tag"] = "An photo tag as represented in FQL.\r\nThe Photo object has an equivalent tags connection.\r\nTo read the photo_tag table you need the following permissions:\r\nUser:\r\n\t- user_photos permissions to access photo tag information that a user is tagged in.\r\n\t- friends_photos permissions to access photo tag information that a friend is tagged in.\r\nGroup:\r\n\t- any valid access_token to access photo tags of a public group.\r\n\t- user_photos permissions to access photo tags of a user for a non-public group that the current user is a member of.\r\n\t- friends_photos permissions to access photo tags of a friend for a non-public group that the current user is a member of.\r\nEvent:\r\n\t- any valid access_token to access photo tags of a public event.\r\n\t- user_photos permissions to access photo tags of a user for a non-public event that the current user has been invited to. If the invited user removes the event from their list they will no longer be able to read the table.\r\n\t- friends_photos permissions to access photo tags of a friend for a non-public event that the current user has been invited to. If the invited user removes the event from their list they will no longer be able to read the table.\r\nNote: You can also use the photo_tag FQL table to query for photos associated with a group (given its gid) or event (given its eid). See below for sample queries on how to do this.";

                        // Place block: 8 columns. Only page_id, position 1, passes true; latitude
                        // and longitude are typed "float".
                        columns = new List<ColumnInfo>();
                        allTableColumns["place"] = columns;
                        columns.Add(new ColumnInfo("page_id", "string", true, string.Empty, "The Facebook Page ID of the place", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the place.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the place.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("geometry", "array", false, string.Empty, "An array describing where the location exists, in GeoJSON format. (This could be a point, a polygon, or other types of geometries.)", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("latitude", "float", false, string.Empty, "The latitude of the location.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("longitude", "float", false, string.Empty, "The longitude of the location.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("checkin_count", "int", false, string.Empty, "The number of times users have checked into the location.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("display_subtext", "string", false, string.Empty, "Display text containing metadata about the location.", -1, 8, -1, false, -1, -1));
                        // The example query names all eight columns and filters on page_id.
                        tableComments["place"] = "A place as represented in FQL.\r\nTo read the place table you need\r\n\t- any valid access_token.\r\nExample\r\nA Facebook place:\r\nFacebook HQ\r\nSELECT name,description,geometry,latitude,longitude,checkin_count,display_subtext FROM place WHERE page_id=110506962309835";

                        // Privacy block: 9 columns. id and object_id, positions 1 and 2, pass
                        // true, and the object_id description notes that id is an alias of it.
                        columns = new List<ColumnInfo>();
                        allTableColumns["privacy"] = columns;
                        columns.Add(new ColumnInfo("id", "string", true, string.Empty, "The ID of any video, note, link, photo, or photo album published by the current session user", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "string", true, string.Empty, "id is an alias of this column", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("value", "string", false, string.Empty, "The privacy value for the object, one of:\r\n\t- EVERYONE\r\n\t- CUSTOM\r\n\t- ALL_FRIENDS\r\n\t- NETWORKS_FRIENDS\r\n\t- FRIENDS_OF_FRIENDS", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "A description of the privacy settings. For custom settings, it can contain names of users, networks, and friend lists", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("allow", "string", false, string.Empty, "The UIDs of the specific users or the IDs of friendlists that can see the object (as a comma-separated string)", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("deny", "string", false, string.Empty, "The UIDs of the specific users or the IDs of friendlists that cannot see the object (as a comma-separated string)", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner_id", "int", false, string.Empty, "The ID of the user who owns the object", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("networks", "int", false, string.Empty, "The ID of the network that can see the object, or 1 for all of the user's networks.", -1, 8, -1, false, -1, -1));
                        // The friends column here and in privacy_setting lists the same seven
                        // values in its description text.
                        columns.Add(new ColumnInfo("friends", "string", false, string.Empty, "Which users can see the object. Can be one of:\r\n\t- EVERYONE\r\n\t- NETWORKS_FRIENDS\r\n\t- FRIENDS_OF_FRIENDS\r\n\t- ALL_FRIENDS\r\n\t- SOME_FRIENDS\r\n\t- SELF\r\n\t- NO_FRIENDS", -1, 9, -1, false, -1, -1));
                        // The example query reads value and description filtered by id.
                        tableComments["privacy"] = "An FQL table that can be used to return a user's privacy setting for a video, note, link, photo, or photo album that they published.\r\nThe Album and Post Graph API objects contain a similar field called privacy.\r\nTo read the privacy table you need\r\n\t- any valid access_token to retrieve for all valid objects published by the current session user\r\nExample\r\nThe privacy settings of an album on the Facebook Page\r\nSELECT value, description FROM privacy WHERE id = 10150146071791729";

                        // Privacy_setting block: 7 columns. Only name, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["privacy_setting"] = columns;
                        columns.Add(new ColumnInfo("name", "string", true, string.Empty, "Name of the privacy setting to retrived. This column must be specified in the WHERE clauses and currently must be 'default_stream_privacy' as shown in the example above", -1, 1, -1, false, -1, -1));
                        // This value column's description lists six values: the five from the
                        // privacy table's value column plus SELF.
                        columns.Add(new ColumnInfo("value", "string", false, string.Empty, "The privacy value for the object, one of:\r\n\t- EVERYONE\r\n\t- CUSTOM\r\n\t- ALL_FRIENDS\r\n\t- NETWORKS_FRIENDS\r\n\t- FRIENDS_OF_FRIENDS\r\n\t- SELF", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "A description of the privacy settings. For custom settings, it can contain names of users, networks, and friend lists", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("allow", "string", false, string.Empty, "The UIDs of the specific users or the IDs of friendlists that can see the object (as a comma-separated string)", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("deny", "string", false, string.Empty, "The UIDs of the specific users or the IDs of friendlists that cannot see the object (as a comma-separated string)", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("networks", "int", false, string.Empty, "The ID of the network that can see the object, or 1 for all of the user's networks.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("friends", "string", false, string.Empty, "Which users can see the object. Can be one of:\r\n\t- EVERYONE\r\n\t- NETWORKS_FRIENDS\r\n\t- FRIENDS_OF_FRIENDS\r\n\t- ALL_FRIENDS\r\n\t- SOME_FRIENDS\r\n\t- SELF\r\n\t- NO_FRIENDS", -1, 7, -1, false, -1, -1));
                        // The example query names all seven columns and filters name on the one
                        // literal its description allows.
                        tableComments["privacy_setting"] = "An FQL table that returns the default privacy settings that a user has set for an app.\r\nTo read the privacy table you need the following permissions:\r\n\t- User access_token\r\nThe data returned is for the user and the application associated with the given access token.\r\nExample\r\nSelect the default settings you have set for this app (try this query for a test application):\r\nSELECT name, value, description, allow, deny, networks, friends\r\nFROM privacy_setting\r\nWHERE name = 'default_stream_privacy'";

                        // Profile block: 11 columns. id at position 1 and username at position 11
                        // pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["profile"] = columns;
                        columns.Add(new ColumnInfo("id", "int", true, string.Empty, "A 64-bit int representing the user, group, page, event, or application ID.", -1, 1, -1, false, -1, -1));
                        // can_post is typed "boolean" here, while page and user type their
                        // can_post as "bool".
                        columns.Add(new ColumnInfo("can_post", "boolean", false, string.Empty, "Whether the current user can post to the objects profile wall.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The full name of the object being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("url", "string", false, string.Empty, "The URL to an object's profile or Page. If the object has a username, url contains the username.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic", "string", false, string.Empty, "The URL to the small-sized profile picture for the object being queried. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_square", "string", false, string.Empty, "The URL to the square profile picture for the object being queried. The image can have a maximum width and height of 50px. This URL may be blank.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small", "string", false, string.Empty, "The URL to the small-sized profile picture for the object being queried. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big", "string", false, string.Empty, "The URL to the largest-sized profile picture for the object being queried. The image can have a maximum width of 200px and a maximum height of 600px. This URL may be blank.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_crop", "string", false, string.Empty, "The URL to the largest-sized square profile picture for the object being queried. The image is at least 100px in width. This URL may be blank.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of profile, one of user, group, page, event, or application.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("username", "string", true, string.Empty, "The username or alias of the object being queried.", -1, 11, -1, false, -1, -1));
                        // No example query. The text is split by kind of profile object, matching
                        // the type column's five values.
                        tableComments["profile"] = "A profile for a user, group, page, event, or application as represented in FQL. This data represents certain (typically publicly) viewable data and can be thought of as a parent class of the user, group, page, event, or application tables.\r\nThe permission you need to read the profile table depend on the object being queried:\r\nUser:\r\n\t- no access_token to access all fields except url which requires a valid access_token.\r\nGroup:\r\n\t- no access_token for an open group.\r\n\t- a valid access_token for a closed or secret group.\r\nPage:\r\n\t- no access_token required.\r\nEvent:\r\n\t- no access_token for an open event.\r\n\t- a valid access_token for a private event that the user has been invited to and has not removed.\r\nApplication:\r\n\t- no access_token required.\r\nNotes:\r\n\t- The can_post field requires a valid access_token to return a meaningful result, i.e. it will always return false if noaccess_token is provided. Otherwise it will return a result depending on if the current user has access to post on the object's wall.\r\n\t- The results returned for a closed or secret group when no access_token is provided will include a generic name, ''Facebook Group''.\r\n\t- The results returned for a private event that the user has not been invited to or has removed will include a generic name, ''Facebook Event''.";

                        // Question block: 5 columns. id and owner, positions 1 and 2, pass true;
                        // both timestamps are typed "int".
                        columns = new List<ColumnInfo>();
                        allTableColumns["question"] = columns;
                        columns.Add(new ColumnInfo("id", "int", true, string.Empty, "The question ID", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner", "int", true, string.Empty, "ID of the user who created the question", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("question", "string", false, string.Empty, "Text of the question", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "int", false, string.Empty, "Time the question was created, expressed as a UNIX timestamp", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "int", false, string.Empty, "Time the question was was last modified, expressed as a UNIX timestamp", -1, 5, -1, false, -1, -1));
                        // The example query reads id and question filtered by owner.
                        tableComments["question"] = "A Question as represented in FQL.\r\nThe User object in the Graph API has a questions connection of type Question.\r\nTo read from the question table you need the following permissions:\r\n\t- user_questions for questions asked by the current user.\r\n\t- friends_questions for questions asked by friends of the current user.\r\nExample\r\nSelect the ID and text of the questions that you have asked:\r\nSELECT id, question from question where owner=me()";

                        // Question_option block: 7 columns. id and question_id, positions 1 and 2,
                        // pass true. question_id is typed "string" while question's own id is
                        // "int".
                        columns = new List<ColumnInfo>();
                        allTableColumns["question_option"] = columns;
                        columns.Add(new ColumnInfo("id", "int", true, string.Empty, "ID of the specific question option", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("question_id", "string", true, string.Empty, "ID of the question associated with this option.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "Text of the option", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("votes", "int", false, string.Empty, "Number of votes this option has received", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "int", false, string.Empty, "ID of Page associated with this option (optional, may be empty)", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner", "int", false, string.Empty, "User ID of the owner", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "int", false, string.Empty, "UNIX timestamp of time when the option was created", -1, 7, -1, false, -1, -1));
                        // The example query reads name, object_id and votes. It leaves the
                        // question as the bare word QUESTION_ID in place of a value.
                        tableComments["question_option"] = "This table returns one of the options available as the answer to a question, as represented in FQL.\r\nThe Question object in the Graph API has a options connection.\r\nTo read options from the question_option table you need the following permissions:\r\n\t- user_questions for questions posed by the current user.\r\n\t- friends_questions for questions posed by friends of the current user.\r\nExample\r\nSelect the names, pages, and votes for all the options associated with a particular question:\r\nSELECT name, object_id, votes from question_option WHERE question_id=QUESTION_ID";

                        // Question_option_votes block: 2 columns. Only option_id, position 1,
                        // passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["question_option_votes"] = columns;
                        columns.Add(new ColumnInfo("option_id", "int", true, string.Empty, "ID of the option associated with these votes", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("voter_id", "int", false, string.Empty, "ID of the user who submitted the vote", -1, 2, -1, false, -1, -1));
                        // The example query reads voter_id filtered by option_id and uses the bare
                        // word OPTION_ID in place of a value.
                        tableComments["question_option_votes"] = "This table contains information about the users who have voted on a particular answer option for a question.\r\nThe Question object in the Graph API has an analogous votes connection.\r\nTo read from the question_option_votes table you need the following permissions:\r\n\t- user_questions for questions asked by the current user.\r\n\t- friends_questions for questions asked by friends of the current user.\r\nExample\r\nSelect all the users who have voted for a particular option:\r\nSELECT voter_id FROM question_option_votes WHERE option_id=OPTION_ID";

                        // Review block: 6 columns. reviewee_id and reviewer_id, positions 1 and 2,
                        // pass true; review_id is false.
                        columns = new List<ColumnInfo>();
                        allTableColumns["review"] = columns;
                        columns.Add(new ColumnInfo("reviewee_id", "int", true, string.Empty, "The ID of the application to which a review applies.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("reviewer_id", "int", true, string.Empty, "The ID of the user who created a review.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("review_id", "int", false, string.Empty, "The ID of the review.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "The review text (optional).", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "int", false, string.Empty, "A Unix timestamp associated with the creation time of a review.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("rating", "int", false, string.Empty, "The review rating.", -1, 6, -1, false, -1, -1));
                        // The example query reads review_id, message and rating, filtered by
                        // reviewee_id.
                        tableComments["review"] = "A review of an application as represented in FQL. The Application object in the Graph API has an analogous reviewsconnection.\r\nQuery this table to obtain reviews for an application, or by a user, or both.\r\nTo read a review, you do not need an access token.\r\nExample\r\nGet the reviews for the Graffiti application:\r\nSELECT review_id, message, rating from review where reviewee_id=2439131959";

                        // Standard_friend_info block: 2 columns, uid1 and uid2, both "int" and
                        // both true, the same shape as the friend block.
                        columns = new List<ColumnInfo>();
                        allTableColumns["standard_friend_info"] = columns;
                        columns.Add(new ColumnInfo("uid1", "int", true, string.Empty, "The user ID of the first user in the pair being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("uid2", "int", true, string.Empty, "The user ID of the second user in the pair being queried.", -1, 2, -1, false, -1, -1));
                        // The example query reads uid2 filtered by uid1, the same pattern as the
                        // friend example.
                        tableComments["standard_friend_info"] = "An FQL table which shows whether two users are linked together as friends.\r\nIf this table is queried with two user IDs and they are not friends, it will return an empty array.\r\nThe User Graph API object has an equivalent friends connection.\r\nTo read the standard_friend_info table you need\r\n\t- an app access_token\r\nQueries can be made for the friends list or friendships of any user of the app.\r\nNote: This table is for looking up friend information of your app's users and should not be used for displaying information to users. Since this table allows access to friendship information of any of an app's authorized users its information should not be revealed directly to users. Information from this table is for the app's internal use ONLY.\r\nExamples\r\nThe friends of the user Bret Taylor:\r\nSELECT uid2 FROM standard_friend_info WHERE uid1 = 220439";

                        // Standard_user_info block: 15 columns. uid, name, username and
                        // third_party_id, positions 1 to 4, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["standard_user_info"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The user ID of the user being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", true, string.Empty, "The full name of the user.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("username", "string", true, string.Empty, "The username of the user.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("third_party_id", "string", true, string.Empty, "Third party ID of the user.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("first_name", "string", false, string.Empty, "The first name of the user.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("last_name", "string", false, string.Empty, "The last name of the user.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("locale", "string", false, string.Empty, "The two-letter country code for the user's locale. Codes used are the ISO 3166 alpha 2 code list.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("affiliations", "array", false, string.Empty, "The corporate or educational networks to which the user being queried belongs. Regional networks have been deprecated and are no longer returned.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("profile_url", "string", false, string.Empty, "The URL to a user's profile.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("timezone", "string", false, string.Empty, "The time zone where the user being queried is located.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("birthday", "string", false, string.Empty, "The birthday of the user being queried.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sex", "string", false, string.Empty, "The sex of the user.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("proxied_email", "string", false, string.Empty, "The proxied wrapper for a user's email address.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("current_location", "string", false, string.Empty, "The city in which the user currently lives.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("allowed_restrictions", "string", false, string.Empty, "A comma delimited list of Demographic Restrictions types a user is allowed to access. Currently, alcohol is the only type that can be returned.", -1, 15, -1, false, -1, -1));
                        // The example query reads name and locale filtered by uid.
                        tableComments["standard_user_info"] = "An FQL table which returns basic information about a user. Note: For use only for analytic information.\r\nNote: Don't display this information to any users. If you need to display information to other users, query the user FQL table instead.\r\nYou cannot query this table for a desktop application.\r\nTo read the standard_user_info table you need\r\n\t- an app access_token to get information about any authorized app users\r\nExample\r\nRetrieve info about the user, Bret Taylor:\r\nSELECT name, locale FROM standard_user_info WHERE uid = 220439";

                        // Status block: 5 columns. uid and status_id, positions 1 and 2, pass
                        // true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["status"] = columns;
                        columns.Add(new ColumnInfo("uid", "int", true, string.Empty, "The user ID of the current user.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("status_id", "string", true, string.Empty, "The ID of the status message.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("time", "int", false, string.Empty, "UNIX timestamp of the date and time the status message was posted.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("source", "int", false, string.Empty, "The application that published the status originally.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "The content of the status message.", -1, 5, -1, false, -1, -1));
                        // The example query reads status_id and message filtered by uid.
                        tableComments["status"] = "A user's status messages as represented in FQL.\r\nThe User Graph API object has an analogous statuses connection.\r\nReading a user's status messages requires the read_stream permission.\r\nExample\r\nGet the status messages for user id 1207059:\r\nSELECT status_id, message FROM status WHERE uid=1207059";

                        // Stream block: 25 columns. post_id, source_id, filter_key and xid, at
                        // positions 1, 4, 7 and 20, pass true; the rest are false.
                        columns = new List<ColumnInfo>();
                        allTableColumns["stream"] = columns;
                        columns.Add(new ColumnInfo("post_id", "string", true, string.Empty, "The ID of the post", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("viewer_id", "int", false, string.Empty, "The ID of the current session user", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_id", "int", false, string.Empty, "For posts published by apps, the ID of that app", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("source_id", "int", true, string.Empty, "The ID of the user, page, group, or event whose wall the post is on", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "time", false, string.Empty, "The time the post was last updated, which occurs when a user comments on the post, expressed as a Unix timestamp", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The time the post was published, expressed as a Unix timestamp", -1, 6, -1, false, -1, -1));
                        // filter_key is flagged true at position 7, between unflagged columns, so
                        // code that reads the flag must look at every entry rather than stop at
                        // the first false one.
                        columns.Add(new ColumnInfo("filter_key", "string", true, string.Empty, "The filter key to fetch data with. This key should be retrieved from by querying the stream_filter FQL table or with the special values 'others' or 'owner'.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attribution", "string", false, string.Empty, "For posts published by apps, the full name of that app", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("actor_id", "string", false, string.Empty, "The ID of the user, page, group, or event that published the post", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("target_id", "string", false, string.Empty, "The user, page, group, or event to whom the post was directed", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message", "string", false, string.Empty, "The message written in the post", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("app_data", "array", false, string.Empty, "An array of app specific information optionally supplied to create the attachment to the post", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("action_links", "array", false, string.Empty, "An array containing the text and URL for each action link", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attachment", "array", false, string.Empty, "An array of information about the attachment to the post. This is the attachment that Facebook returns", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("impressions", "int", false, string.Empty, "Number of impressions of this post. This data is visible only if you haveread_insights permission from a page owner", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("comments", "array", false, string.Empty, "An array containing the following information about comments for a post:\r\n\t- can_remove (bool): Indicates whether users can remove comments\r\n\t- can_post (bool): Indicates whether users can post comments\r\n\t- count (int): The total number of comments added to the post\r\n\t- comment_list (array): A sample of comments made on the post, to get the full list of comments, use the Post Graph API object or query the comment FQL table", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("likes", "array", false, string.Empty, "An array containing the following information about likes for the post:\r\n\t- href (string): The URL to a page showing the other users who've liked this post\r\n\t- count (int): The total number of likes on the post\r\n\t- sample (array): A sample of users who like the post, to get the full list of likes, use the Post Graph API object\r\n\t- friends (array): A list of the viewing user's friends who like the post.\r\n\t- user_likes (bool): Indicates whether the current session user likes the post\r\n\t- can_like (bool): Indicates whether the post can be liked", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("privacy", "array", false, string.Empty, "The privacy settings for a post", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("permalink", "string", false, string.Empty, "A link to the stream post on Facebook", -1, 19, -1, false, -1, -1));
                        // xid is typed "int" here, while the comment and comments_info tables type
                        // their xid as "string".
                        columns.Add(new ColumnInfo("xid", "int", true, string.Empty, "When querying for the feed of a live stream box, this is the xid associated with the Live Stream box (you can provide 'default' if one is not available)", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tagged_ids", "array", false, string.Empty, "An array of IDs tagged in the message of the post.", -1, 21, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message_tags", "array", false, string.Empty, "An array indexed by offset of arrays of the tags in the message of the post, containing the id of the tagged object, the name of the tag, the offset of where the tag occurs in the message and the length of the tag.", -1, 22, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "Text of stories not intentionally generated by users, such as those generated when two users become friends; you must have the \"Include recent activity stories\" migration enabled in your app to retrieve this field.", -1, 23, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description_tags", "array", false, string.Empty, "An array indexed by offset of arrays of the tags in the description of the post, containing the id of the tagged object, the name of the tag, theoffset of where the tag occurs in the message and the length of the tag; You must have the \"Include recent activity stories\" migration enabled in your app to retrieve this field.", -1, 24, -1, false, -1, -1));
                        // type is declared with the type text "int". The story codes and their
                        // meanings live only in the description text; nothing here maps a code to
                        // a label.
                        columns.Add(new ColumnInfo("type", "int", false, string.Empty, "The type of this story. Possible values are:\r\n\t- 11 - Group created\r\n\t- 12 - Event created\r\n\t- 46 - Status update\r\n\t- 56 - Post on wall from another user\r\n\t- 66 - Note created\r\n\t- 80 - Link posted\r\n\t- 128 - Video posted\r\n\t- 247 - Photos posted\r\n\t- 237 - App story\r\n\t- 272 - App story", -1, 25, -1, false, -1, -1));
                        // This is the longest example set in the method: five queries over stream,
                        // one of them with a subquery on stream_filter. The filter_key, source_id,
                        // created_time and impressions columns they use are among the 25 above.
                        tableComments["stream"] = "An FQL table that can be used to return a list of a stream posts.\r\nThe User, Page, Application and Group Graph API objects have equivalent feed connections containing Post objects that represent their walls. In addition the User and Page objects have a connection named posts containing Post objects made by the User and the Page respectively.\r\nIf you specify a filter_key from the stream_filter FQL table or multiple users, results returned will behave like the user's homepage news feed. If only one user is specified as the source_id, you will receive the profile view of the user or page. You can filter these profile view posts by specifying filter_key 'others' (return only posts that are by someone other than the specified user) or 'owner' (return only posts made by the specified user). The profile view, unlike the homepage view, returns older data from our databases. In the case of a Page, the profile view also includes posts by fans.\r\nEach query of the stream table is limited to the previous 30 days or 50 posts, whichever is greater, however you can use time-specific fields such as created_time along with FQL operators (such as < or >) to retrieve a much greater range of posts.\r\nTo read the stream table you need\r\n\t- read_stream permissions for all posts that the current session user is able to view\r\n\t- read_insights permissions to see post impressions for any posts made by a Page owned by the current session user\r\nExamples\r\nUse a filter_key to retrieve the current session user's News Feed:\r\nSELECT post_id, actor_id, target_id, message FROM stream WHERE filter_key in (SELECT filter_key FROM stream_filter WHERE uid=me() AND type='newsfeed') AND is_hidden = 0\r\nRetrieve posts made by the current session user before December 30, 2009 at 12am EST:\r\nSELECT post_id, actor_id, target_id, message FROM stream WHERE source_id = me() AND created_time < 1262196000 LIMIT 50\r\nRetrieve the action links in a user's stream, and remove any HTML markup and encoding:\r\nSELECT strip_tags(action_links) FROM stream WHERE source_id = me()\r\nRetrieve Insights for Facebook Page posts (impressions field only available when the current session user is the Page owner):\r\nSELECT post_id, actor_id, message, impressions FROM stream WHERE actor_id = 19292868552 and source_id = 19292868552\r\nSee posts by others on the current session user's profile:\r\nSELECT post_id, actor_id, target_id, message FROM stream WHERE filter_key = 'others' AND source_id = me()";

                        // Stream_filter block: 8 columns. uid and filter_key, positions 1 and 2,
                        // pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["stream_filter"] = columns;
                        columns.Add(new ColumnInfo("uid", "string", true, string.Empty, "The ID of the user whose filters you are querying.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("filter_key", "string", true, string.Empty, "A key identifying a particular filter for a user's stream. This filter is useful to retrieve relevant items from the stream table.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "The name of the filter as it appears on the home page.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("rank", "int", false, string.Empty, "A 32-bit int that indicates where the filter appears in the sort.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("icon_url", "string", false, string.Empty, "The URL to the filter icon. For applications, this is the same as your application icon.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_visible", "bool", false, string.Empty, "If true, indicates that the filter is visible on the home page. If false, the filter is hidden in the More link.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("type", "string", false, string.Empty, "The type of filter. One of application, newsfeed, friendlist, network, orpublic_profiles.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("value", "int", false, string.Empty, "A 64-bit ID for the filter type.", -1, 8, -1, false, -1, -1));
                        // The three example queries filter on uid and type. The last one feeds
                        // filter_key into a query on stream, so it relies on both blocks.
                        tableComments["stream_filter"] = "A list of stream filters the user has available as represented in FQL. These include\r\n\t- friend lists\r\n\t- applications\r\n\t- networks\r\n\t- the home page stream (News Feed)\r\nTo read the stream_filter table you need:\r\n\t- a valid access token with basic permissions\r\n\t- read_stream permissions if used in combination with stream table).\r\nExamples\r\nUse this query to list all stream filters available to the user:\r\nSELECT filter_key FROM stream_filter WHERE uid=<uid>\r\nUse this query to list all stream filters of type 'application' available to this user:\r\nSELECT filter_key FROM stream_filter WHERE uid=<uid> and type=\"application\"\r\nUse this query to get the latest posts of a user for a specific filter, in this case retrieving the news feed of user 3: (! the extended permission 'read_stream' is required to see results for this query)\r\nSELECT post_id, actor_id, target_id, message FROM stream WHERE filter_key in (SELECT filter_key FROM stream_filter WHERE uid = 3 AND type = 'newsfeed')";

                        // Stream_tag block: 3 columns, post_id, actor_id and target_id, all
                        // passing true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["stream_tag"] = columns;
                        columns.Add(new ColumnInfo("post_id", "string", true, string.Empty, "The ID of a post from the user's or Page's stream. This field, when used as an index, is used to retrieve users and the entities they've tagged.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("actor_id", "string", true, string.Empty, "The user ID of the user or Page who tagged one or more entities in a post. This field, when used as an index, is used to retrieve all the posts and the entities the user has tagged.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("target_id", "string", true, string.Empty, "The users, Pages, events, and other Facebook objects that have been tagged in one or more posts. This field, when used as an index, is used to retrieve all the entities that have been tagged in one or more posts.", -1, 3, -1, false, -1, -1));
                        // Each of the three example queries filters on one of the three flagged
                        // columns and reads the others.
                        tableComments["stream_tag"] = "An FQL table that shows the association between Users or Pages and objects they tag.\r\nTo read the stream_tag table you need\r\n\t- any valid access_token if the post containing the tag is public.\r\n\t- read_stream permissions for all other posts visible to the current session user.\r\nExamples\r\nGet all the posts in which a particular user has tagged someone or something on Facebook:\r\nSELECT post_id,target_id FROM stream_tag WHERE actor_id=563683308\r\nGet all the posts where a specific user was tagged, and which friends tagged that user:\r\nSELECT post_id,actor_id FROM stream_tag WHERE target_id=563683308\r\nGet all the users tagged in a given post:\r\nSELECT target_id FROM stream_tag WHERE post_id=10150207376128309";

                        // Thread block: 13 columns. thread_id and folder_id, positions 1 and 2,
                        // pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["thread"] = columns;
                        columns.Add(new ColumnInfo("thread_id", "string", true, string.Empty, "The ID of the thread being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("folder_id", "string", true, string.Empty, "The ID of the folder that belongs to the thread you are querying. The ID can be one of: 0 (for Inbox), 1 (for Outbox), or 4 (for Updates).", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subject", "string", false, string.Empty, "The subject of the thread.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("recipients", "array", false, string.Empty, "The user IDs of the recipients of the thread.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "int", false, string.Empty, "The created_time of the most recent message in the thread.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("parent_message_id", "string", false, string.Empty, "The ID of the message from which this thread was branched, or 0 if this thread is not a branch. The parent_message_id is a concatenation of the thread ID and the message ID, joined by an underscore.", -1, 6, -1, false, -1, -1));
                        // parent_thread_id is typed "int" while thread_id and parent_message_id
                        // are "string".
                        columns.Add(new ColumnInfo("parent_thread_id", "int", false, string.Empty, "The ID of the thread from which this thread was branched, or 0 if this thread is not a branch.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("message_count", "int", false, string.Empty, "The number of messages in this thread.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("snippet", "string", false, string.Empty, "A short bit of text from the most recent message.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("snippet_author", "int", false, string.Empty, "The user ID of the author of the snippet.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_id", "int", false, string.Empty, "The object that sent this message, or 0 if it was not sent by an object. You can get more information about this object in the profile table.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread", "int", false, string.Empty, "The number of unread messages in the thread.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("viewer_id", "string", false, string.Empty, "The ID of the user whose Inbox you are querying.", -1, 13, -1, false, -1, -1));
                        // Both example queries filter folder_id on 0, and the second also requires
                        // unread to differ from 0.
                        tableComments["thread"] = "Information about message threads in a user's inbox as represented in FQL.\r\nThe Thread Graph API object provides similar information.\r\nTo access the thread table you need\r\n\t- an access token with extended read_mailbox permissions\r\nExamples\r\nGet all threads in a user's inbox.\r\nSELECT thread_id, subject, recipients FROM thread WHERE folder_id = 0\r\nGet all unread threads in a user's inbox.\r\nSELECT thread_id, subject, recipients FROM thread WHERE folder_id = 0 and unread != 0";

                        // Translation block: 8 columns. locale and native_hash at positions 1 and
                        // 2 pass true, and so does pre_hash_string at position 7.
                        columns = new List<ColumnInfo>();
                        allTableColumns["translation"] = columns;
                        columns.Add(new ColumnInfo("locale", "string", true, string.Empty, "The locale for the translations for which you are querying. See Facebook Locales for the list of currently supported locales. You must specify a single locale in your query.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("native_hash", "string", true, string.Empty, "A hash of the native string and a description generated by the Translations application. It's a unique identifier for the string. The hash is generated by hashing the concatenation of the string followed by 3 colons, followed by the description, followed by a colon, using the tiger128,3 hashing algorithm. Query on this column to quickly return your application's native strings and their descriptions.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("native_string", "string", false, string.Empty, "The actual text from your application you previously submitted for translation to the Translations application.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the native string needing translation. This text clarifies the context in which the text is used, and the meaning if it is ambiguous. This is shown to translators in the bulk translation user interface, among other places, and should describe the text well enough that someone can translate it without seeing it in the context of your application. In general a piece of text should always have a description unless it is a complete sentence whose meaning would be clear to a user who has never seen your application. If a description for the corresponding string or hash doesn't exist in the Translations database, this column returns null.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("translation", "string", false, string.Empty, "The translation of the native string. If a translation for the corresponding string or hash doesn't exist in the Translations database, this column returns null.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("approval_status", "string", false, string.Empty, "The approval status of the string. The status is one of:\r\n\t- auto-approved: Automatically approved by our system, based on votes.\r\n\t- approved: Manually approved by you, another developer of your application, or an authorized translator.\r\n\t- unapproved: Not approved in any manner.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pre_hash_string", "string", true, string.Empty, "A concatenation of the native string and its description. This string is used to generate the native hash. The native string is concatenated with 3 colons, the description, then another colon. Query on this column if you want to check whether a random string and description exists. A query containing the pre_hash_string runs more slowly than a query containing the native_hash.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("best_string", "string", false, string.Empty, "The translated string that gets displayed to a user translating your application. The user must be browsing Facebook in the locale of the approved translation. Querying on this column returns either a native string or translated string. If no entry for the corresponding native string exists in the Translations database, this column returns null.", -1, 8, -1, false, -1, -1));
                        // The example query filters on locale and pre_hash_string. The text then
                        // includes a sample JSON response, with its quotes written as \" inside
                        // the C# string.
                        tableComments["translation"] = "An FQL table which returns any translated strings for your app as well as the original untranslated strings.\r\nTo read the translation table you need\r\n\t- any access_token to read the translations for the app.\r\nIn order to make your query indexable, the WHERE in your query must contain an = or IN clause for the locale column and either the native_hash or pre_hash_string column.\r\nExample\r\nRetrieve a specific translated string in Leet Speak for an app\r\nSELECT native_string, description, translation FROM translation WHERE locale=\"fb_LT\" AND pre_hash_string = \"Hello World:::A Test Description.:\"\r\nResponse\r\n[\r\n{\r\n\"native_string\": \"Hello World\",\r\n\"description\": \"A Test Description.\",\r\n\"translation\": \"H3LL0 W0RLD!!!\"\r\n}\r\n]";

                        // Unified_message block: 16 columns. message_id and thread_id at 1 and 2
                        // pass true, and so do unread at 5 and timestamp at 7.
                        columns = new List<ColumnInfo>();
                        allTableColumns["unified_message"] = columns;
                        columns.Add(new ColumnInfo("message_id", "string", true, string.Empty, "Unique identifier of the message.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thread_id", "string", true, string.Empty, "Unique identifier of the thread.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subject", "string", false, string.Empty, "Subject of the message.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("body", "string", false, string.Empty, "Body of the message.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread", "bool", true, string.Empty, "Flag indicating whether the message is unread.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("action_id", "string", false, string.Empty, "Unique version identifier that increases in the same order as messages are received by Facebook. If messages arrive out of order, this ordering can theoretically be different from the timestamp-based ordering, since timestamps for email-originated messages are based on the timestamp of the sender's email client.", -1, 6, -1, false, -1, -1));
                        // timestamp is typed "string" here, although its description speaks of a
                        // Unix-type time with millisecond resolution.
                        columns.Add(new ColumnInfo("timestamp", "string", true, string.Empty, "Last update time of the thread (Unix-type timestamp with millisecond resolution).", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tags", "array", false, string.Empty, "Message tags.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sender", "object", false, string.Empty, "Sender of the message. This field is an object with properties name (string),email (string) and user_id (string).", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("recipients", "array", false, string.Empty, "List of message recipients. Each element of the list is an object with propertiesname (string), email (string) and user_id (string).", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_sender", "object", false, string.Empty, "Sender of the message in the case that it is a Facebook page, group or event. This field is an object with properties object_address_type (int) and id(string).", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("html_body", "string", false, string.Empty, "HTML representation of the message body.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attachments", "array", false, string.Empty, "List of attachment identifiers. Attachments correspond to any attached file.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("attachment_map", "array", false, string.Empty, "Map from attachment identifiers to objects containing information about the attachment (file size, type, etc.). Each object has the following properties: id(string), type (int), mime_type (string), filename (string) and file_size(int).", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("shares", "array", false, string.Empty, "List of share identifiers. Shared items include links, videos, and photos as were supported in the old messaging system.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("share_map", "array", false, string.Empty, "Map from share identifiers to objects containing information about the shared objects. Each object has the following properties: share_id (string), type(int), href (string), title (string), summary (string) and image (string).", -1, 16, -1, false, -1, -1));
                        // No example query; the text only covers access to this table.
                        tableComments["unified_message"] = "Please note: We are in the process of making the new messages system available to all users, at which point this table will replace the existing message table. We are providing early access to this API for registered developer accounts only until the new messaging system is broadly available. You should use the message table for production applications at the current time.\r\nAccess information about messages in a thread in the new Facebook messaging system.\r\nAccess to this table requires the read_mailbox extended permission.";

                        // Unified_thread block: 24 columns. Its first column, action_id, is false,
                        // while archived, folder, single_recipient, thread_id, timestamp and
                        // unread, at positions 2, 4, 15, 21, 23 and 24, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["unified_thread"] = columns;
                        columns.Add(new ColumnInfo("action_id", "string", false, string.Empty, "Unique numeric version identifier for the thread. Guaranteed to increase as the thread is modified.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("archived", "bool", true, string.Empty, "Flag indicating whether the thread is archived.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_reply", "bool", false, string.Empty, "Flag indicating whether the user can reply to the thread.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("folder", "string", true, string.Empty, "Folder name ('inbox', 'other' or 'spam').", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("former_participants", "array", false, string.Empty, "List of former participants who have unsubscribed from the thread. Each element of the list is an object with propertiesname (string), email (string) and user_id (string).", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("has_attachments", "bool", false, string.Empty, "Flag indicating whether the thread contains a message which includes an attachment.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_subscribed", "bool", false, string.Empty, "Flag indicating whether user is subscribed to the thread. Only applicable to threads with multiple participants where user can leave the conversation.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("last_visible_add_action_id", "string", false, string.Empty, "Version identifier corresponding to one of the following actions: new message in thread, new thread participant, participant left the thread.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name", "string", false, string.Empty, "Name of the thread. Only applicable to threads with more than two participants.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("num_messages", "int", false, string.Empty, "Total number of messages in the thread.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("num_unread", "int", false, string.Empty, "Number of unread messages.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("object_participants", "array", false, string.Empty, "List of participants who represent a Facebook page, group or event. Each element of the list is an object with properties object_address_type (int) and id (string).", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("participants", "array", false, string.Empty, "List of participants who are currently subscribed to the thread. Each element of the list is an object with propertiesname (string), email (string) and user_id (string).", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("senders", "array", false, string.Empty, "List of participants who have sent a message in the thread. Each element of the list is an object with properties name(string), email (string) and user_id (string).", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("single_recipient", "string", true, string.Empty, "For threads representing a two-person conversation this is the user ID of the other thread participant.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("snippet", "string", false, string.Empty, "Fragment of the thread for use in thread lists.", -1, 16, -1, false, -1, -1));
                        // snippet_sender is typed "array" although its description calls it an
                        // object. The type text is stored as written.
                        columns.Add(new ColumnInfo("snippet_sender", "array", false, string.Empty, "An object with properties name (string), email (string) and user_id (string) of the sender.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("snippet_message_has_attachment", "bool", false, string.Empty, "Flag indicating whether the thread contains a message which includes an attachment.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subject", "string", false, string.Empty, "Subject of the thread.", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tags", "array", false, string.Empty, "Thread tags. See below.", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thread_id", "string", true, string.Empty, "Unique identifier of the thread.", -1, 21, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thread_participants", "array", false, string.Empty, "List of participants who are currently subscribed to the thread. Each element of the list is an object with properties name (string), email (string) and user_id (string).", -1, 22, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("timestamp", "string", true, string.Empty, "Last update time of the thread (Unix-type timestamp with millisecond resolution).", -1, 23, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread", "bool", true, string.Empty, "Flag indicating whether the thread contains unread messages.", -1, 24, -1, false, -1, -1));
                        // No example query; the text only covers access to this table.
                        tableComments["unified_thread"] = "Please note: We are in the process of making the new messages system available to all users, at which point this table will replace the existing thread table. We are providing early access to this API for registered developer accounts only until the new messaging system is broadly available. You should use the thread table for production applications at the current time.\r\nAccess information about threads in the new Facebook messaging system.\r\nAccess to this table requires the read_mailbox extended permission.";

                        // Unified_thread_action block: 6 columns. Only thread_id, at position 3,
                        // passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["unified_thread_action"] = columns;
                        columns.Add(new ColumnInfo("action_id", "string", false, string.Empty, "A unique version identifier that is increasing in the same order as the actions that have been performed.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("actor", "object", false, string.Empty, "The user who performed the action. This field is an object with properties name (string),email (string) and user_id (string).", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thread_id", "string", true, string.Empty, "Unique identifier of the thread.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("timestamp", "string", false, string.Empty, "Time at which the action was performed (Unix-type timestamp with millisecond resolution).", -1, 4, -1, false, -1, -1));
                        // type is typed "int" here; its description gives 1 and 2 as the only
                        // values.
                        columns.Add(new ColumnInfo("type", "int", false, string.Empty, "Flag to indicate whether the action is a subscribe (1) or unsubscribe (2).", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("users", "array", false, string.Empty, "List of users on whom the action was performed. Each element of the list is an object with properties name (string), email (string) and user_id (string).", -1, 6, -1, false, -1, -1));
                        // The example query uses ... for both the column list and the thread
                        // value, so it is not a runnable query as written.
                        tableComments["unified_thread_action"] = "Please note: We are in the process of making the new messages system available to all users. We are providing early access to this API for registered developer accounts only until the new messaging system is broadly available. You should use the message and thread tables for production applications at the current time.\r\nThis table should be used to access information about Add People and Leave Conversation actions performed on a thread in the new Facebook messaging system and is only applicable to group threads with three or more participants.\r\nAccess to this table requires the read_mailbox extended permission.\r\nExample\r\nSelect all actions for a thread:\r\nSELECT ... FROM unified_thread_action WHERE thread_id=...";

                        // Unified_thread_count block: 6 columns, all passing true. It is one of
                        // the few tables where no column is false.
                        columns = new List<ColumnInfo>();
                        allTableColumns["unified_thread_count"] = columns;
                        columns.Add(new ColumnInfo("folder", "string", true, string.Empty, "Folder name ('inbox', 'other' or 'spam').", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unread_count", "int", true, string.Empty, "Number of unread threads in the folder.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("unseen_count", "int", true, string.Empty, "Number of unseen threads in the folder.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("last_action_id", "int", true, string.Empty, "The highest action ID of a thread in a particular folder. This can be useful for checking whether there are any new threads in the folder.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("last_seen_time", "int", true, string.Empty, "Last time the folder was accessed (Unix-type timestamp with millisecond resolution).", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("total_threads", "int", true, string.Empty, "Total number of non-archived threads.", -1, 6, -1, false, -1, -1));
                        // No example query; the text only covers access to this table.
                        tableComments["unified_thread_count"] = "Please note: We are in the process of making the new messages system available to all users. We are providing early access to this API for registered developer accounts only until the new messaging system is broadly available. You should use the message and thread tables for production applications at the current time.\r\nProvides the number of threads in a specific folder.\r\nAccess to this table requires the read_mailbox extended permission.";

                        // Url_like block: 2 columns. Only user_id, position 1, passes true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["url_like"] = columns;
                        columns.Add(new ColumnInfo("user_id", "string", true, string.Empty, "The ID of the user who has liked the URL", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("url", "string", false, string.Empty, "The URL that was liked", -1, 2, -1, false, -1, -1));
                        // The example query reads url filtered by user_id, the two declared
                        // columns.
                        tableComments["url_like"] = "An FQL table containing the Open Graph URLs that a user has Liked.\r\nTo read the url_like table you need\r\n\t- user_likes permissions for all Open Graph URLs liked by the current session user\r\n\t- friend_likes permissions for all Open Graph URLs like by friends of the current session user\r\nExample\r\nAll URLs liked by the current session user.\r\nSELECT url FROM url_like WHERE user_id = me()";

                        // User block: 73 columns, the largest list in this method. uid, username,
                        // name and third_party_id, at positions 1, 2, 6 and 58, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["user"] = columns;
                        columns.Add(new ColumnInfo("uid", "int", true, string.Empty, "The user ID of the user being queried.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("username", "string", true, string.Empty, "The username of the user being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("first_name", "string", false, string.Empty, "The first name of the user being queried.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("middle_name", "string", false, string.Empty, "The middle name of the user being queried.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("last_name", "string", false, string.Empty, "The last name of the user being queried.", -1, 5, -1, false, -1, -1));
                        // name is flagged true at position 6 while first_name, middle_name and
                        // last_name before it are false.
                        columns.Add(new ColumnInfo("name", "string", true, string.Empty, "The full name of the user being queried.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small", "string", false, string.Empty, "The URL to the small-sized profile picture for the user being queried. The image can have a maximum width of 50px and a maximum height of 150px. This URL may be blank.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big", "string", false, string.Empty, "The URL to the largest-sized profile picture for the user being queried. The image can have a maximum width of 200px and a maximum height of 600px. This URL may be blank.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_square", "string", false, string.Empty, "The URL to the square profile picture for the user being queried. The image can have a maximum width and height of 50px. This URL may be blank.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic", "string", false, string.Empty, "The URL to the medium-sized profile picture for the user being queried. The image can have a maximum width of 100px and a maximum height of 300px. This URL may be blank.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("affiliations", "array", false, string.Empty, "The networks to which the user being queried belongs. The status field within this field will only return results in English.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("profile_update_time", "time", false, string.Empty, "The time the profile of the user being queried was most recently updated. If the user's profile has not been updated in the past three days, this value will be 0.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("timezone", "int", false, string.Empty, "The user's timezone offset from UTC.", -1, 13, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("religion", "string", false, string.Empty, "The religion of the user being queried.", -1, 14, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("birthday", "string", false, string.Empty, "The birthday of the user being queried. The format of this date varies based on the user's locale.", -1, 15, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("birthday_date", "string", false, string.Empty, "The birthday of the user being queried in MM/DD/YYYY format.", -1, 16, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sex", "string", false, string.Empty, "The gender of the user being queried.", -1, 17, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("hometown_location", "array", false, string.Empty, "The hometown (and state) of the user being queried.", -1, 18, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("meeting_sex", "array", false, string.Empty, "A list of the genders the person the user being queried wants to meet.", -1, 19, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("meeting_for", "array", false, string.Empty, "A list of the reasons the user being queried wants to meet someone.", -1, 20, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("relationship_status", "string", false, string.Empty, "The type of relationship for the user being queried.", -1, 21, -1, false, -1, -1));
                        // significant_other_id is the only column in this method with the type
                        // text "uid".
                        columns.Add(new ColumnInfo("significant_other_id", "uid", false, string.Empty, "The user ID of the partner (for example, husband, wife, boyfriend, girlfriend) of the user being queried.", -1, 22, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("political", "string", false, string.Empty, "The political views of the user being queried.", -1, 23, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("current_location", "array", false, string.Empty, "The current location of the user being queried.", -1, 24, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("activities", "string", false, string.Empty, "The activities of the user being queried.", -1, 25, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("interests", "string", false, string.Empty, "The interests of the user being queried.", -1, 26, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_app_user", "bool", false, string.Empty, "Indicates whether the user being queried has logged in to the current application.", -1, 27, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("music", "string", false, string.Empty, "The favorite music of the user being queried.", -1, 28, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("tv", "string", false, string.Empty, "The favorite television shows of the user being queried.", -1, 29, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("movies", "string", false, string.Empty, "The favorite movies of the user being queried.", -1, 30, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("books", "string", false, string.Empty, "The favorite books of the user being queried.", -1, 31, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("quotes", "string", false, string.Empty, "The favorite quotes of the user being queried.", -1, 32, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("about_me", "string", false, string.Empty, "More information about the user being queried.", -1, 33, -1, false, -1, -1));
                        // hs_info, education_history and work_history at positions 34 to 36 are
                        // kept as "array" columns even though their descriptions mark them
                        // deprecated.
                        columns.Add(new ColumnInfo("hs_info", "array", false, string.Empty, "Deprecated. This value is now equivalent to education entry of type''High School''.", -1, 34, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("education_history", "array", false, string.Empty, "Deprecated. This value is now equivalent to education entry of type''College''.", -1, 35, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("work_history", "array", false, string.Empty, "Deprecated. This value is now equivalent to work.", -1, 36, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("notes_count", "int", false, string.Empty, "The number of notes created by the user being queried.", -1, 37, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("wall_count", "int", false, string.Empty, "The number of Wall posts for the user being queried.", -1, 38, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("status", "string", false, string.Empty, "The current status of the user being queried.", -1, 39, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("has_added_app", "bool", false, string.Empty, "Deprecated. This value is now equivalent to is_app_user.", -1, 40, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("online_presence", "string", false, string.Empty, "The user's Facebook Chat status. Returns a string, one of active, idle,offline, or error (when Facebook can't determine presence information on the server side). The query does not return the user's Facebook Chat status when that information is restricted for privacy reasons.", -1, 41, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("locale", "string", false, string.Empty, "The two-letter language code and the two-letter country code representing the user's locale. Country codes are taken from the ISO 3166 alpha 2 code list.", -1, 42, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("proxied_email", "string", false, string.Empty, "The proxied wrapper for a user's email address. If the user shared a proxied email address instead of his or her primary email address with you, this address also appears in the email field (see above). Facebook recommends you query the email field to get the email address shared with your application.", -1, 43, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("profile_url", "string", false, string.Empty, "The URL to a user's profile. If the user specified a username for his or her profile, profile_url contains the username.", -1, 44, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("email_hashes", "array", false, string.Empty, "An array containing a set of confirmed email hashes for the user. Emails are registered via the deprecated connect.registerUsers API call and are only confirmed when the user adds your application. The format of each email hash is the crc32 and md5 hashes of the email address combined with an underscore (_).", -1, 45, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_small_with_logo", "string", false, string.Empty, "The URL to the small-sized profile picture for the user being queried. The image can have a maximum width of 50px and a maximum height of 150px, and is overlaid with the Facebook favicon. This URL may be blank.", -1, 46, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_big_with_logo", "string", false, string.Empty, "The URL to the largest-sized profile picture for the user being queried. The image can have a maximum width of 200px and a maximum height of 600px, and is overlaid with the Facebook favicon. This URL may be blank.", -1, 47, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_square_with_logo", "string", false, string.Empty, "The URL to the square profile picture for the user being queried. The image can have a maximum width and height of 50px, and is overlaid with the Facebook favicon. This URL may be blank.", -1, 48, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("pic_with_logo", "string", false, string.Empty, "The URL to the medium-sized profile picture for the user being queried. The image can have a maximum width of 100px and a maximum height of 300px, and is overlaid with the Facebook favicon. This URL may be blank.", -1, 49, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("allowed_restrictions", "string", false, string.Empty, "A comma-delimited list of Demographic Restrictions types a user is allowed to access. Currently, alcohol is the only type that can get returned.", -1, 50, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("verified", "bool", false, string.Empty, "Indicates whether or not Facebook has verified the user.", -1, 51, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("profile_blurb", "string", false, string.Empty, "This string contains the contents of the text box under a user's profile picture.", -1, 52, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("family", "array", false, string.Empty, "Note: For family information, you should query the family FQL table instead.\r\nThis array contains a series of entries for the immediate relatives of the user being queried. Each entry is also an array containing the following fields:\r\n\t- relationship -- A string describing the type of relationship. Can be one of parent, mother, father, sibling, sister,brother, child, son, daughter.\r\n\t- uid (optional) -- The user ID of the relative, which gets displayed if the account is linked to (confirmed by) another account. If the relative did not confirm the relationship, the name appears instead.\r\n\t- name (optional) -- The name of the relative, which could be text the user entered. If the relative confirmed the relationship, the uid appears instead.\r\n\t- birthday -- If the relative is a child, this is the birthday the user entered.\r\nNote: At this time, you cannot query for a specific relationship (like SELECT family FROM user WHERE family.relationship = 'daughter' AND uid = '$x'); you'll have to query on the family field and filter the results yourself.", -1, 53, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("website", "string", false, string.Empty, "The website of the user being queried.", -1, 54, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_blocked", "bool", false, string.Empty, "Returns true if the user is blocked to the viewer/logged in user.", -1, 55, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("contact_email", "string", false, string.Empty, "A string containing the user's primary Facebook email address. If the user shared his or her primary email address with you, this address also appears in the email field (see below). Facebook recommends you query the email field to get the email address shared with your application.", -1, 56, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("email", "string", false, string.Empty, "A string containing the user's primary Facebook email address or the user's proxied email address, whichever address the user granted your application. Facebook recommends you query this field to get the email address shared with your application.", -1, 57, -1, false, -1, -1));
                        // third_party_id is flagged true at position 58, far from the other
                        // flagged columns at the top of the list.
                        columns.Add(new ColumnInfo("third_party_id", "string", true, string.Empty, "A string containing an anonymous, but unique identifier for the user. You can use this identifier with third-parties.", -1, 58, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("name_format", "string", false, string.Empty, "The user's name formatted to correctly handle Chinese, Japanese, Korean ordering.", -1, 59, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("video_upload_limits", "array", false, string.Empty, "The size of the video file and the length of the video that a user can upload. This object contains length and size of video.", -1, 60, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("games", "string", false, string.Empty, "The user's favorite games; this field is deprecated and will be removed in the near future. The string is a comma-separated list.", -1, 61, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("is_minor", "bool", false, string.Empty, "Whether or not the user is a minor.", -1, 62, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("work", "array", false, string.Empty, "A list of the user's work history. Contains employer, location, position, start_date and end_date fields.", -1, 63, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("education", "array", false, string.Empty, "A list of the user's education history. Contains year and type fields, andschool object (name, id, type, and optional year, degree,concentration array, classes array, and with array ).", -1, 64, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("sports", "array", false, string.Empty, "The sports that the user plays. The array objects contain id and name fields.", -1, 65, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("favorite_athletes", "array", false, string.Empty, "The user's favorite athletes; this field is deprecated and will be removed in the near future. The array objects contain id and name fields.", -1, 66, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("favorite_teams", "array", false, string.Empty, "The user's favorite teams; this field is deprecated and will be removed in the near future. The array objects contain id and name fields.", -1, 67, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("inspirational_people", "array", false, string.Empty, "The people who inspire the user. The array objects contain id and name fields.", -1, 68, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("languages", "array", false, string.Empty, "The user's languages. The array objects contain id and name fields.", -1, 69, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("likes_count", "int", false, string.Empty, "Count of all the pages this user has liked.", -1, 70, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("friend_count", "int", false, string.Empty, "Count of all the user's friends.", -1, 71, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("mutual_friend_count", "int", false, string.Empty, "The number of mutual friends shared by the user in the query and the session user.", -1, 72, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("can_post", "bool", false, string.Empty, "Whether or not the viewer can post to the user's Wall.", -1, 73, -1, false, -1, -1));
                        // This description has no example query. It ends with a list that ties
                        // each permission to the user columns it unlocks; every name in that list
                        // is among the 73 columns above.
                        tableComments["user"] = "A user profile as represented in FQL. If you need user information for analytic purposes, query the standard_user_info table instead.\r\nThe Graph API User has the equivalent information for the user profile information.\r\nNotes:\r\n\t- You can cache this data and subscribe to real time updates on any of its fields which are also fields in the corresponding Graph API version.\r\n\t- No data will be returned by this table if the user has turned off access to Facebook Platform.\r\n\t- If a user has allowed an application to view certain restricted data then this data will be available the viewer using the same application with any valid access_token. Note that site privacy settings take precedence. So if the viewer cannot see this data on the site then they will not be able to see this via FQL.\r\n\t- A friend can control the information accessible to applications you use through privacy settings on the website. So for example, if ''Religious and political views'' are set to not be accessible to apps friends use, then even asking forfriends_religion_politics permission and querying the friend's uid for political data will not return a result.\r\nTo read the user table you need\r\n\t- no access_token for publicly available data: uid, name, first_name, middle_name, last_name, sex, locale, pic_small_with_logo, pic_big_with_logo, pic_square_with_logo, pic_with_logo, username\r\n\t- any valid access_token for additional user data, except for the follow-on exceptions:\r\n\t- user_likes or friends_likes permissions to view: movies, music, books, tv, languages, quotes, games, sports, favorite_athletes, favorite_teams, inspirational_people, likes_count\r\n\t- user_education_history or friends_education_history permissions to view: hs_info, education_history, education\r\n\t- user_work_history or friends_work_history permissions to view: work_history, work\r\n\t- user_religion_politics or friends_religion_politics permissions to view: political, religion\r\n\t- user_about_me or friends_about_me permissions to view: about_me\r\n\t- user_notes or friends_notes permissions to view: notes_count\r\n\t- user_status or friends_status permissions to view: status\r\n\t- user_online_presence or friends_online_presence permissions to view: online_presence\r\n\t- email permissions to view: proxied_email, contact_email\r\n\t- user_birthday or friends_birthday permissions to view: birthday, birthday_date\r\n\t- user_hometown or friends_hometown permissions to view: hometown_location\r\n\t- user_relationships or friends_relationships permissions to view: family, significant_other_id\r\n\t- user_relationship_details or friends_relationship_details permissions to view: meeting_sex, meeting_for\r\n\t- user_activities or friends_activities permissions to view: activities\r\n\t- user_interests or friends_interests permissions to view: interests\r\n\t- user_location or friends_location permissions to view: current_location\r\n\t- user_website or friends_website permissions to view: website";

                        // Video block: 13 columns. vid, owner and album_id, positions 1 to 3, pass
                        // true; length is typed "float".
                        columns = new List<ColumnInfo>();
                        allTableColumns["video"] = columns;
                        columns.Add(new ColumnInfo("vid", "string", true, string.Empty, "The ID of the video being queried. The vid cannot be longer than 50 characters.\r\nNote: Because the vid is a string, you should always wrap the vid in quotes when referenced in a query. The vid is unique only for a given user. You can use the vid as an object ID in the Graph API.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("owner", "int", true, string.Empty, "The user ID of the owner of the video being queried.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("album_id", "int", true, string.Empty, "The album ID in which the video belongs.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("title", "string", false, string.Empty, "The name of the video being queried.", -1, 4, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("description", "string", false, string.Empty, "The description of the video being queried.", -1, 5, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("link", "string", false, string.Empty, "The URL to the video being queried.", -1, 6, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("thumbnail_link", "string", false, string.Empty, "The URL to the thumbnail image for the video being queried. This URL may be blank.", -1, 7, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("embed_html", "string", false, string.Empty, "The HTML code to embed the video.", -1, 8, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "time", false, string.Empty, "The date when the video being queried was last modified.", -1, 9, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The date when the video being queried was added.", -1, 10, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("length", "float", false, string.Empty, "The length of the video in seconds.", -1, 11, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src", "string", false, string.Empty, "The URL to thesource file for the standard quality version of the video.", -1, 12, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("src_hq", "string", false, string.Empty, "The URL to the source file for the high quality version of the video.", -1, 13, -1, false, -1, -1));
                        // The example query names eight columns filtered by owner, and the text
                        // ends with a trailing \r\n.
                        tableComments["video"] = "An FQL table containing information about videos.\r\nTo read video you need\r\n\t- Any valid access_token for publicly available videos\r\n\t- user_videos permissions for all videos owned by the user (including nonpublic videos)\r\n\t- friend_videos permissions for videos owned by the user's friends (including nonpublic videos that the friend has allowed the user to view)\r\nExample\r\nRetrieve all videos for a user whose id is 20531316728:\r\nSELECT vid, owner, title, description, thumbnail_link, embed_html, updated_time, created_time FROM video WHERE owner=20531316728\r\n";

                        // Video_tag block: 4 columns, the last block in the method. vid and
                        // subject, positions 1 and 2, pass true.
                        columns = new List<ColumnInfo>();
                        allTableColumns["video_tag"] = columns;
                        columns.Add(new ColumnInfo("vid", "string", true, string.Empty, "The ID of the video being queried. The vid cannot be longer than 50 characters.\r\nNote: Because the vid is a string, you should always wrap the vid in quotes when referenced in a query.", -1, 1, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("subject", "int", true, string.Empty, "For tagged users, use the user ID of the subject for the tag being queried. For videos associated with events or groups, use the event ID or group ID for subject.", -1, 2, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("updated_time", "time", false, string.Empty, "The date when the video being queried was last modified.", -1, 3, -1, false, -1, -1));
                        columns.Add(new ColumnInfo("created_time", "time", false, string.Empty, "The date when the video being queried was added.", -1, 4, -1, false, -1, -1));
                        // The example query reads vid filtered by subject, using the me()
                        // function. Once this description is stored the guarded block ends, and
                        // every later call returns at the first count check.
                        tableComments["video_tag"] = "An FQL table containing information about a video tag. The video_tag table can be used to find all users tagged in a specific video, or all videos that a user has been tagged in. video_tag uses the same visibility constraints as video, so a user can see a video tag if and only if that user can see the video itself.\r\nYou can also use the video_tag table to query for videos associated with a group (given its group ID) or event (given its event ID).\r\nTo read video_tag you need\r\n\t- Any valid access_token for Page owned videos\r\n\t- user_videos permissions for all videos owned by the user (including nonpublic videos)\r\n\t- friend_videos permissions for videos owned by the user's friends (including nonpublic videos that the friend has allowed the user to view)\r\nExample\r\nRetrieve all video IDs that you have been tagged in:\r\nSELECT vid FROM video_tag WHERE subject=me()\r\n";
                    }
                }
            }
        }
    }
}
