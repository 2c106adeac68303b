/*
 * Sets the title and builds the nzstats show shell command, with the user ID and password escaped
 * through NetUtils.EscapeCmdLineParameter.
 */
using System;
using Nordemex.MPP.Net.Monitoring;
using Nordemex.MPP.Net;

namespace Nordemex.MPP.Netezza.Monitoring
{
    public class CmdNZStats : CmdBase
    {
        public CmdNZStats(string userID, string password)
        {
            title = "NZ Stats";
            shellCmd = String.Format("/nz/kit/bin/nzstats show -u {0} -pw {1}",
                NetUtils.EscapeCmdLineParameter(userID),
                NetUtils.EscapeCmdLineParameter(password));
        }
    }
}
