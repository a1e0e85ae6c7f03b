/*
 * Process-wide settings kept in static fields; the static constructor sets their defaults before
 * any of them is first read.
 */
namespace IMAPWriter
{
    static class Constants
    {
        public enum CloudPlatform
        {
            IBMVerse,
            Google,
            Office365,
            Yahoo
        };
        /// <summary>
        /// Not set by the static constructor, so it stays 0 until assigned.
        /// </summary>
        public static int PortNumber;
        internal static int ThreadLimit;
        internal static bool UseImapCommands;
        internal static int TCPClientReceiveTimeOut;

        static Constants()
        {
            ThreadLimit = 2;
            UseImapCommands = false;
            TCPClientReceiveTimeOut = 1800000;  //30 min default value
        }
    }
}
