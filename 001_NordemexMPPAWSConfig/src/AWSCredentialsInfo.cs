using Nordemex.MPP.Common;

namespace Nordemex.MPP.AWS.Config
{
    /// <summary>
    /// Authentication/connection informatnio container.
    /// </summary>
    public class AWSCredentialsInfo : SSHConnectionInfo
    {
        /// <summary>
        /// Creates new instance of a ConnectionInfo
        /// </summary>
        public AWSCredentialsInfo() : base()
        {
        }

        /// <summary>
        /// AWS Access Key
        /// </summary>
        public string AccessKey { get { return base.UserID; } set { base.UserID = value; } }

        /// <summary>
        /// AWS Private Key
        /// </summary>
        public string PrivateKey { get { return base.Password; } set { base.Password = value; } }
    }
}
