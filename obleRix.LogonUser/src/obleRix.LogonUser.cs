/*
 * Signs on Windows accounts through the native LogonUser call. It can then impersonate the account
 * for the rest of the process, or only check a password and a role membership. It also keeps one
 * account's name and protected password in the registry. ImpersonateUser() reads that pair through
 * ReadUserFormRegisry, which unprotects the password with DecryptPassword, then logs on,
 * impersonates and installs a WindowsPrincipal on the thread and app domain. The impersonation
 * context goes into a static field that UndoInpersonatedUser later reverts, so the two calls are
 * meant to be paired, and SaveUserToRegisry writes the pair back through EncryptPassword.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;
using System.DirectoryServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Cryptography;

namespace ZalmeDor
{
    /// <summary>
    /// All members are static, so the stored impersonation context is shared by every caller in the
    /// process.
    /// </summary>
    public class LoginUser
    {
        //-----------------------------
        // Constants
        //-----------------------------
        public static string STR_REG_PIXEL = "PortalBuilder";
        /// <summary>
        /// Value names under the HKLM Software subkey named by STR_REG_PIXEL; the password value
        /// holds the Base64 text made by EncryptPassword.
        /// </summary>
        public static string STR_REG_Username = "UserName";
        public static string STR_REG_Password = "Password";

        //-----------------------------
        // Private
        //-----------------------------
        // Private Member
        private static WindowsImpersonationContext m_ImpersonationContext;

        //-----------------------------
        // Public Member
        //-----------------------------
        public static bool ImpersonateUser(string userName, string userPassword)
        {
            IntPtr winLogonToken = IntPtr.Zero;
            WindowsIdentity tempWindowsIdentity = WindowsIdentity.GetCurrent();
            bool success = false;

            try
            {

                // The domain here is always the current user's domain, so a user@domain name is
                // passed whole, unlike in the private LogonUser below, which splits it.
                success = ADVAPI32.LogonUser(
                    userName,
                    Environment.UserDomainName,
                    userPassword,
                    ADVAPI32.Logon32Type.LOGON32_LOGON_INTERACTIVE,
                    ADVAPI32.Logon32Provider.LOGON32_PROVIDER_DEFAULT,
                    out winLogonToken)
                    ;
            }
            catch (Exception ex)
            {
                // Only an exception from the native call itself lands here, such as a missing DLL;
                // it is logged as an error and the process keeps its current identity.
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString(), EventLogEntryType.Error);
                return false;
            }

            // A false return means Windows refused the credentials; the message names the account
            // tried and the identity still in use, and is written with the default Information
            // entry type.
            if (!success)
            {
                string msg = AppDomain.CurrentDomain.FriendlyName
                   + "\nCan't run with this windows user:  " + Environment.UserDomainName + @"\" + userName;
                msg += "\nApllication will continue to run with this windows user: " + WindowsIdentity.GetCurrent().Name;
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, msg);

                return false;
            }

            try
            {
                // Impersonate must run before the principal is set, and its context is kept so
                // UndoInpersonatedUser can revert it.
                WindowsIdentity newId = new WindowsIdentity(winLogonToken);
                m_ImpersonationContext = newId.Impersonate();

                WindowsPrincipal principal = new WindowsPrincipal(newId);

                // The app domain's default thread principal and the current thread's principal are
                // both set, so role checks through Thread.CurrentPrincipal see the new account; if
                // a step here throws after Impersonate, the method returns false with the
                // impersonation already in force.
                AppDomain.CurrentDomain.SetThreadPrincipal(principal);
                Thread.CurrentPrincipal = principal;
                AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                return false;
            }
            finally
            {
                // Runs on every path past a successful logon, including the false return from the
                // catch, so the token from LogonUser is closed exactly once.
                ADVAPI32.CloseHandle(winLogonToken);
            }

            return true;
        }

        /// <summary>
        /// Uses the account saved in the registry; if reading failed, both values come back empty
        /// and are still passed on to the logon call.
        /// </summary>
        public static bool ImpersonateUser()
        {
            string userName = string.Empty;
            string userPassword = string.Empty;

            ReadUserFormRegisry(out userName, out userPassword);
            return ImpersonateUser(userName, userPassword);

        }

        /// <summary>
        /// Reads this machine's key and never throws: a missing key makes OpenSubKey return null,
        /// the resulting exception is logged, and the outputs stay empty, while a missing value
        /// yields the string.Empty default.
        /// </summary>
        public static void ReadUserFormRegisry(out string userName, out string userPassword)
        {
            string pwd = string.Empty;

            userName = string.Empty;
            userPassword = string.Empty;
            try
            {
                using (RegistryKey registryKey1 = Registry.LocalMachine.OpenSubKey("Software"))
                using (RegistryKey registryKey2 = registryKey1.OpenSubKey(STR_REG_PIXEL))
                {
                    userName = (string)registryKey2.GetValue(STR_REG_Username, string.Empty);
                    pwd = (string)registryKey2.GetValue(STR_REG_Password, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                userName = string.Empty;
                userPassword = string.Empty;
            }

            // Runs even after the first block failed; pwd is then still empty, which
            // DecryptPassword returns unchanged.
            try
            {
                userPassword = DecryptPassword(pwd);

            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                userPassword = string.Empty;
            }
        }

        /// <summary>
        /// Does the same lookup on a named machine's hive, or on the local one when MachineName is
        /// null, but logs and then rethrows failures instead of swallowing them.
        /// </summary>
        public static void ReadUserFormRegisry(string MachineName, out string userName, out string userPassword)
        {
            string pwd = string.Empty;

            userName = string.Empty;
            userPassword = string.Empty;
            try
            {
                // Registry.LocalMachine itself is shared and stays open; only keys opened here are closed.
                using (RegistryKey remoteKey = MachineName != null ? RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, MachineName) : null)
                using (RegistryKey registryKey1 = (remoteKey ?? Registry.LocalMachine).OpenSubKey("Software"))
                using (RegistryKey registryKey2 = registryKey1.OpenSubKey(STR_REG_PIXEL))
                {
                    userName = (string)registryKey2.GetValue(STR_REG_Username, string.Empty);
                    pwd = (string)registryKey2.GetValue(STR_REG_Password, string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                userName = string.Empty;
                userPassword = string.Empty;
                throw ex;
            }

            try
            {
                userPassword = DecryptPassword(pwd);

            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                userPassword = string.Empty;
                throw ex;
            }
        }

        /// <summary>
        /// CreateSubKey opens the subkey or creates it if absent, so the first save builds the
        /// path; Registry.LocalMachine is left undisposed because it is the shared root, and
        /// failures are logged and rethrown.
        /// </summary>
        public static void SaveUserToRegisry(string userName, string userPassword)
        {
            try
            {
                RegistryKey registryKey1 = Registry.LocalMachine;
                using (RegistryKey softwareKey = registryKey1.CreateSubKey("Software"))
                using (RegistryKey registryKey2 = softwareKey.CreateSubKey(STR_REG_PIXEL))
                {
                    registryKey2.SetValue(STR_REG_Username, userName);

                    registryKey2.SetValue(STR_REG_Password, EncryptPassword(userPassword));
                }
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Writes to the named machine's HKLM through a remote base key, which is disposed together
        /// with the subkeys opened from it.
        /// </summary>
        public static void SaveUserToRegisry(string machineName, string userName, string userPassword)
        {
            try
            {
                using (RegistryKey registryKey1 = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName))
                using (RegistryKey softwareKey = registryKey1.CreateSubKey("Software"))
                using (RegistryKey registryKey2 = softwareKey.CreateSubKey(STR_REG_PIXEL))
                {
                    registryKey2.SetValue(STR_REG_Username, userName);

                    registryKey2.SetValue(STR_REG_Password, EncryptPassword(userPassword));
                }
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// The registry keeps the password encrypted for this machine, in Base64.
        /// </summary>
        private static string EncryptPassword(string password)
        {
            // Encoding.Unicode (UTF-16) here must match the decoding in DecryptPassword, or the
            // round trip yields garbled text.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(password), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Reverses EncryptPassword; an empty value, as when none was saved, stays empty.
        /// </summary>
        private static string DecryptPassword(string stored)
        {
            // LocalMachine scope means a value can only be unprotected on the machine that
            // protected it; a value that isn't Base64 throws FormatException, which the registry
            // readers log.
            return stored == string.Empty ? stored : Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Exceptions from Undo are swallowed and the field is not cleared, so a second call runs
        /// Undo on the same context again.
        /// </summary>
        public static void UndoInpersonatedUser()
        {
            try
            {
                if (m_ImpersonationContext != null)
                    m_ImpersonationContext.Undo();
            }
            catch
            {
            }

        }

        /// <summary>
        /// Turns a Win32 error code into the system's message text, or null when FormatMessage
        /// returns no characters.
        /// </summary>
        private static string GetErrorMessage(int errorCode)
        {
            uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
            uint FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
            uint FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;

            IntPtr lpMsgBuf = IntPtr.Zero;

            // With ALLOCATE_BUFFER the system allocates the buffer and returns its address through
            // lpMsgBuf, so nSize 0 is only a minimum and the memory must be released with
            // LocalFree.
            uint dwChars = ADVAPI32.FormatMessage(
                FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM | FORMAT_MESSAGE_IGNORE_INSERTS,
                IntPtr.Zero,
                (uint)errorCode,
                0,
                ref lpMsgBuf,
                0,
                IntPtr.Zero);

            if (dwChars == 0)
            {
                int le = Marshal.GetLastWin32Error();
                return null;
            }

            // The matching declaration sets no CharSet, so the default Ansi binds the ANSI
            // FormatMessage, and the text is read as ANSI to match.
            string sRet = Marshal.PtrToStringAnsi(lpMsgBuf);
            // LocalFree returns IntPtr.Zero on success, which clears the local pointer.
            lpMsgBuf = ADVAPI32.LocalFree(lpMsgBuf);

            return sRet;
        }

        /// <summary>
        /// Either returns true or throws: a refused logon becomes an Exception naming the user and
        /// domain, wrapping a Win32Exception built from the last Win32 error that SetLastError =
        /// true preserves.
        /// </summary>
        private static bool LogonUser(string userName, string password, out IntPtr userToken)
        {
            bool ok = false;

            string domain = Environment.UserDomainName;

            string sUser = userName;

            try
            {
                // Splits at the first @. For example, with "user@CORP" IndexOf gives 4, so idx is
                // 5, domain becomes "CORP" and sUser becomes "user"; a name without @ uses the
                // current user's domain.
                if (userName.Contains("@"))
                {
                    int idx = userName.IndexOf("@") + 1;
                    domain = userName.Substring(idx, userName.Length - idx);
                    sUser = userName.Substring(0, idx - 1);
                }

                ok = ADVAPI32.LogonUser(
                    sUser,
                    domain,
                    password,
                    ADVAPI32.Logon32Type.LOGON32_LOGON_INTERACTIVE,
                    ADVAPI32.Logon32Provider.LOGON32_PROVIDER_DEFAULT,
                    out userToken)
                    ;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (!ok)
            {
                // Read right after the failed call, before any other native call can overwrite it.
                int originalError = Marshal.GetLastWin32Error();
                Win32Exception ex = new Win32Exception(originalError);
                throw new Exception(
                    string.Format("User:{0};Domain:{1}", userName, domain), ex)
                    ;
            }

            return ok;
        }

        /// <summary>
        /// Because LogonUser throws on refused credentials, this returns true or lets that
        /// exception out; the token only proves the logon and is closed at once.
        /// </summary>
        public static bool ValidateUser(string userName, string password)
        {
            IntPtr winLogonToken = IntPtr.Zero;

            bool ok = LogonUser(userName, password, out winLogonToken);

            if (ok)
                ADVAPI32.CloseHandle(winLogonToken);


            return ok;

        }

        /// <summary>
        /// Checks membership in a role qualified by the machine name, or by the domain part of a
        /// user@domain name: "user@CORP" with role "Admins" tests CORP\Admins, while a plain name
        /// tests MachineName\Admins.
        /// </summary>
        public static bool ValidateUser(string userName, string password, string roleName)
        {
            // Windows sign-in isn't here under Mono on Linux: the stand-in answers from its accounts.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return WindowsSignIn.LocalAccounts.LogOn(userName, password, roleName);
            IntPtr winLogonToken = IntPtr.Zero;

            bool ok = LogonUser(userName, password, out winLogonToken);
            if (ok)
            {
                WindowsIdentity wi = null;
                try
                {
                    wi = new WindowsIdentity(winLogonToken);
                    WindowsPrincipal wp = new WindowsPrincipal(wi);

                    string sServer = Environment.MachineName;
                    if (userName.Contains("@"))
                    {
                        int idx = userName.IndexOf("@") + 1;
                        sServer = userName.Substring(idx, userName.Length - idx);
                    }

                    ok = wp.IsInRole(sServer + @"\" + roleName);
                }
                finally
                {
                    // The identity is disposed and the token closed even when the role check
                    // throws.
                    if (wi != null)
                        wi.Dispose();

                    //  Release the handle
                    ADVAPI32.CloseHandle(winLogonToken);
                }
            }
            return ok;

        } // end of bool ValidateUser


    } // end of class LoginUser

    /// <summary>
    /// Native declarations for logon, message formatting and handle release; despite the class
    /// name, FormatMessage, CloseHandle and LocalFree come from kernel32.dll.
    /// </summary>
    public class ADVAPI32
    {
        public enum Logon32Type : int
        {
            /// <summary>
            /// Values go to LogonUser as its integer logon type; only INTERACTIVE is used in this
            /// code.
            /// </summary>
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }

        public enum Logon32Provider : int
        {
            /// <summary>
            /// Only DEFAULT is passed by the callers in this code.
            /// </summary>
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_PROVIDER_WINNT35 = 1,
            LOGON32_PROVIDER_WINNT40 = 2,
            LOGON32_PROVIDER_WINNT50 = 3
        }

        /// <summary>
        /// CharSet.Auto marshals the strings as Unicode on Windows NT-based systems, and
        /// SetLastError = true lets Marshal.GetLastWin32Error report why a logon failed.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool LogonUser(
            string lpszUsername,
            string lpszDomain,
            string lpszPassword,
            Logon32Type dwLogonType,
            Logon32Provider dwLogonProvider,
            out IntPtr phToken);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool ImpersonateLoggedOnUser(IntPtr hToken);

        /// <summary>
        /// This overload fills a caller-supplied StringBuilder instead of a buffer allocated by the
        /// system.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int FormatMessage(uint dwFlags, IntPtr lpSource, int dwMessageId, uint dwLanguageId,
          System.Text.StringBuilder lpBuffer, uint nSize, IntPtr Arguments);

        [DllImport("kernel32.dll")]
        public static extern uint FormatMessage(uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            ref IntPtr lpBuffer,
            uint nSize,
            IntPtr pArguments);

        [DllImport("kernel32.dll")]
        public static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Returns IntPtr.Zero when the memory was freed.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr hMem);

    } // end of class ADVAPI32


} // end of namespace ZalmeDor
