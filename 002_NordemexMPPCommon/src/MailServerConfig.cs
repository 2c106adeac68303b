/*
 * Stores mail server connection settings and round-trips them through one string. AsString joins
 * the five fields with a \x01 separator, and Parse splits such a string back by position. The
 * constructor calls Clear, so a new instance has empty strings, DefaultPort and SSL off.
 */
namespace Nordemex.MPP.Common
{
  public class MailServerConfig
  {
    public const ushort DefaultPort = 25;

    public string Server { get; set; }
    public ushort Port { get; set; }
    public string MailUser { get; set; }
    public string MailPassword { get; set; }
    public bool RequiresSSL { get; set; }

    #region Init

    public MailServerConfig()
    {
      Clear();
    }

    #endregion

    #region Properties

    public bool IsEmpty
    {
      // Only Server is checked, so a config with a user and password but no server still counts as
      // empty.
      get { return string.IsNullOrEmpty(Server); }
    }

    #endregion

    #region Public methods

    public void Clear()
    {
      Server = string.Empty;
      Port = DefaultPort;
      MailUser = string.Empty;
      MailPassword = string.Empty;
      RequiresSSL = false;
    }

    #endregion

    #region Internal methods

    internal string AsString
    {
      get
      {
        // The field order must match the indexes Parse reads. A value containing \x01 would
        // produce more than five parts, and Parse would then return null.
        return string.Join("\x01", new[]
                                 {
                                   Server
                                   , Port.ToString()
                                   , MailUser
                                   , MailPassword
                                   , RequiresSSL.ToString()
                                 });
      }
    }


    internal static MailServerConfig Parse(string s)
    {
      var strings = s.Split('\x01');
      // DefaultPort and false are passed as the fallbacks for the port and flag text.
      return strings.Length == 5 ? new MailServerConfig
                                   {
                                     Server = strings[0]
                                     , Port = StringUtils.StrToUShort(strings[1], DefaultPort)
                                     , MailUser = strings[2]
                                     , MailPassword = strings[3]
                                     , RequiresSSL = StringUtils.StrToBool(strings[4], false)
                                   } : null;
    }

    #endregion
  }
}
