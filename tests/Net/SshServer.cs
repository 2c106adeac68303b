/*
 * Reads the SSH test server's host, port, user and password from environment variables, each
 * falling back to a local default. Port throws when the value is not a valid ushort, and Server
 * joins host and port with a colon.
 */
using System;

namespace Nordemex.MPP.Tests.Net
{
    /// <summary>The test SSH server started by tests/ssh/start-sshd.sh (env SSH_TEST_HOST/PORT/USER/PASSWORD).</summary>
    internal static class SshServer
    {
        public static string Host => Env("SSH_TEST_HOST", "127.0.0.1");
        public static ushort Port => ushort.Parse(Env("SSH_TEST_PORT", "2222"));
        public static string User => Env("SSH_TEST_USER", "nmssh");
        public static string Password => Env("SSH_TEST_PASSWORD", "nmssh");
        public static string Server => Host + ":" + Port;

        private static string Env(string name, string value) => Environment.GetEnvironmentVariable(name) ?? value;
    }
}
