/*
 * Returns the signed-in user's user principal name from GetUserNameEx in secur32.dll as the user's
 * email address, or throws if the call fails.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Intel.Security.Erm.Common.Client.UI.Forms.Directory;

namespace Intel.Security.Erm.Common.Client
{
    public class SystemCache
    {
        [DllImport("secur32.dll", CharSet = CharSet.Auto)]
        public static extern int GetUserNameEx(
            int nameFormat,
            System.Text.StringBuilder userName,
            ref int userNameSize);

        /// <summary>
        /// Retrieve the currently logged on users email address as its user principal name
        /// </summary>
        public static string GetUsersCachedEmailAddress()
        {
            StringBuilder userNameBuf = new StringBuilder(1024);
            // len goes in as the buffer capacity in characters and comes back as the length that
            // was written.
            int len = userNameBuf.Capacity;

            // A nonzero result means success. A failure, such as a name too long for 1024
            // characters, ends in the exception below.
            if (GetUserNameEx((int)EXTENDED_NAME_FORMAT.NameUserPrincipal,
                                   userNameBuf, ref len) != 0)
            {
                return userNameBuf.ToString();
            }
            else
            {
                throw new Exception(string.Format("{0}", "Failed to acquire the users cached email address."));
            }
        }
    }
}
