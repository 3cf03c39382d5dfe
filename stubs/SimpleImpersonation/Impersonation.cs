// Stand-in for the SimpleImpersonation library (Windows logon impersonation), with only the
// members 015's ExportActor calls. There is no Windows logon here: the action runs as the
// current user, and the credentials are only kept.
using System;

namespace SimpleImpersonation
{
    /// <summary>The logon types the callers name.</summary>
    public enum LogonType
    {
        Interactive = 2,
        Network = 3,
        Batch = 4,
        Service = 5,
        NetworkCleartext = 8,
        NewCredentials = 9
    }

    /// <summary>A user name and password (the domain, if any, stays in the user name).</summary>
    public sealed class UserCredentials
    {
        public UserCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }

        public string Password { get; }
    }

    public static class Impersonation
    {
        /// <summary>Runs the function and returns its value; exceptions pass to the caller.</summary>
        public static T RunAsUser<T>(UserCredentials credentials, LogonType logonType, Func<T> function)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException(nameof(credentials));
            }
            return function();
        }
    }
}
