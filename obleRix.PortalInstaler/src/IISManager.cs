/*
 * Creates or updates a web application under site 1 of the IIS metabase through ADSI, then
 * registers ASP.NET for it with aspnet_regiis. Register is the entry point: it builds the metabase
 * path from the host and virtual directory and picks Create or Update by whether that path exists.
 * Both Create and Update copy a PortalApplication's settings through ApplayProperties.
 * PortalApplication holds the settings and turns its booleans into metabase flag values, and
 * IIServer carries what GetIISServer reads about the site. The framework directory found at
 * construction supplies the aspnet_isapi.dll path used for empty script map entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using IISMetabase;
using System.IO;
using System.Diagnostics;

namespace PortalBuilder.PortalInstaler
{
    public class IISManager
    {
        /// <summary>
        /// Host part of the ADSI paths this instance builds; the static helpers use localhost
        /// instead.
        /// </summary>
        protected string m_Host = "localhost";
        /// <summary>
        /// Resolved once in the constructor and used by GetAspISAPIPath; null when no v2.x
        /// directory is found.
        /// </summary>
        protected string m_FrameworkDirectory = "";

        public IISManager()
        {
            m_FrameworkDirectory = GetFrameworkDirectory();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the framework directory is resolved before
        /// the host is set.
        /// </summary>
        public IISManager(string host)
            : this()
        {
            m_Host = host;
        }

        public bool Register(PortalApplication portalApp)
        {
            string iisPath = GetIISPath(m_Host, "1", portalApp.VirtualDirectory);

            if (VirDirExists(iisPath))
                Update(portalApp);
            else
                Create(portalApp);


            // aspnet_regiis runs on the local machine with a path relative to the metabase, so
            // m_Host plays no part here; an empty return means success.
            string rt = AspNetRegIIS(GetVirtualDirectoryPath(portalApp.VirtualDirectory));

            if (!string.IsNullOrEmpty(rt))
                System.Windows.Forms.MessageBox.Show(rt);
            return true;
        }

        /// <summary>
        /// Adds the virtual directory under the site's Root and gives it the same schema class as
        /// Root.
        /// </summary>
        protected virtual bool Create(PortalApplication portalApp)
        {
            string path = GetIISPath(m_Host, "1", "");
            DirectoryEntry entry = new DirectoryEntry(path);
            DirectoryEntry child = null;
            try
            {
                child = entry.Children.Add(portalApp.VirtualDirectory, entry.SchemaClassName.ToString());
                // This first commit writes the new entry to the metabase before its properties are set
                // and before AppCreate is invoked on it.
                child.CommitChanges();
                ApplayProperties(child.Properties, portalApp);
                child.CommitChanges();
                // Makes the entry an application; the true argument is AppCreate's in-process flag.
                child.Invoke("AppCreate", new object[] { true });
                child.CommitChanges();
                entry.CommitChanges();
            }
            finally
            {
                if (child != null)
                    child.Close();
                entry.Close();
            }
            return true;
        }

        /// <summary>
        /// Rewrites the settings of an existing entry without invoking AppCreate.
        /// </summary>
        protected virtual bool Update(PortalApplication portalApp)
        {
            string path = GetIISPath(m_Host, "1", portalApp.VirtualDirectory);
            DirectoryEntry entry = new DirectoryEntry(path);
            try
            {
                ApplayProperties(entry.Properties, portalApp);
                entry.CommitChanges();
            }
            finally
            {
                entry.Close();
            }
            return true;
        }
        /// <summary>
        /// Copies the PortalApplication settings into the entry's property cache, leaving the
        /// commit to the caller. Each single-valued property is written through its first value
        /// slot.
        /// </summary>
        private void ApplayProperties(PropertyCollection properties, PortalApplication portalApp)
        {
            properties["AppFriendlyName"][0] = portalApp.Name;
            properties["Path"][0] = portalApp.Path;
            properties["DirBrowseFlags"][0] = portalApp.DirBrowseFlags;
            properties["AccessFlags"][0] = portalApp.AccessFlags;
            properties["AuthFlags"][0] = portalApp.AuthFlags;
            
            // Each ScriptMaps value is a string of the form extension,executable,flags,verbs.
            // Existing entries for the portal's extensions are removed and replaced, while
            // mappings for other extensions are kept.
            PropertyValueCollection coll = properties["ScriptMaps"];
            object[] smaps = (object[])coll.Value;
            System.Collections.Generic.List<object> newSmaps = new System.Collections.Generic.List<object>(smaps);
            foreach (string ext in portalApp.ScriptMaps.Keys)
            {
                object removal = null;
                foreach (object o in newSmaps)
                {
                    string ssmap = o.ToString();
                    string[] smapArr = ssmap.Split(new char[] { ',' });
                    // The comparison is exact and case-sensitive, and only the first matching
                    // entry per extension is removed.
                    string key = smapArr[0];
                    if (ext == key)
                    {
                        removal = o;
                        break;
                    }
                }
                if (removal != null)
                    newSmaps.Remove(removal);
            }

            // The keys are copied to a list first, because assigning through the dictionary
            // indexer while enumerating Keys invalidates that enumerator.
            List<string> extensions = new List<string>(portalApp.ScriptMaps.Keys);
            foreach (string ext in extensions)
            {
                // An empty handler means the ASP.NET ISAPI module. The filled value is written
                // back into the caller's dictionary, so later calls see it. Example: .flx with an
                // empty value becomes .flx,<framework dir>\aspnet_isapi.dll,1,GET,HEAD,POST,DEBUG.
                if (string.IsNullOrEmpty(portalApp.ScriptMaps[ext]))
                    portalApp.ScriptMaps[ext] = this.GetAspISAPIPath() + ",1,GET,HEAD,POST,DEBUG";
                object smap = ext + "," + portalApp.ScriptMaps[ext];
                newSmaps.Add(smap);
            }
            // Assigning Value replaces the whole multi-valued list at once.
            coll.Value = newSmaps.ToArray();

            properties["AppAllowDebugging"][0] = portalApp.DebugMode;
            properties["AppAllowClientDebug"][0] = portalApp.DebugMode;
            // When impersonation is off, the anonymous account properties keep whatever the
            // metabase already holds.
            if (portalApp.ImpersonateAnonymousUser)
            {
                properties["AnonymousUserName"][0] = portalApp.AnonymousUserName;
                properties["AnonymousUserPass"][0] = portalApp.AnonymousUserPass;
            }
            properties["AspSessionTimeout"][0] = portalApp.AspSesionTimeout;
            properties["AspScriptTimeout"][0] = portalApp.AspScriptTimeout;
            PropertyValueCollection valColl = properties["DefaultDoc"];
            // DefaultDoc takes one comma-separated string, for example Default.aspx,index.htm.
            valColl.Value = portalApp.GetDafaultDocs();
            properties["EnableDefaultDoc"][0] = portalApp.EnableDefaultDoc;
            properties["AspScriptLanguage"][0] = portalApp.AspScriptLanguage;
        }


        private string GetAspISAPIPath()
        {
            return m_FrameworkDirectory + "\\aspnet_isapi.dll";
        }

        public static string GetIISPath(string sHost, string sServer, string sVirDirName)
        {
            string sPathinMetabase;
            if (String.IsNullOrEmpty(sVirDirName))
            {
                sPathinMetabase = "";
            }
            else
            {
                sPathinMetabase="/" + sVirDirName.Trim();
            }
            return "IIS://" + sHost + "/W3SVC/" + sServer + "/Root" + sPathinMetabase; 
        }

        /// <summary>
        /// Path to the site node itself, above Root; used to test for the site and read its
        /// properties.
        /// </summary>
        public static string GetIISPath(string sHost, string sServer)
        {
            return "IIS://" + sHost + "/W3SVC/" + sServer;
        }

        /// <summary>
        /// Any exception from DirectoryEntry.Exists is passed on to the caller rather than reported
        /// as false.
        /// </summary>
        public static bool VirDirExists(string sIISPath)
        {
            bool ret = false;
            try
            {
                ret = DirectoryEntry.Exists(sIISPath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        public static string GetVirtualDirectoryPath(string sVirDirName)
        {
            string sPathinMetabase;
            if (String.IsNullOrEmpty(sVirDirName))
            {
                sPathinMetabase = "";
            }
            else
            {
                sPathinMetabase = "/" + sVirDirName.Trim();
            }
            return "W3SVC/1/Root" + sPathinMetabase;
        }


        /// <summary>
        /// Reads InstallRoot from the .NET Framework key under HKLM and returns the first
        /// subdirectory whose name starts with v2., or null if there is none. The key must exist,
        /// since a missing key leaves aspNetKey null and GetValue throws.
        /// </summary>
        public static string GetFrameworkDirectory()
        {
            string aspNetKeyRegistry = @"Software\Microsoft\.NetFramework";
            string frameworkVersion;
            using (Microsoft.Win32.RegistryKey aspNetKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(aspNetKeyRegistry, false))
            {
                frameworkVersion = aspNetKey.GetValue("InstallRoot").ToString();
            }
            string result = string.Empty;
            if (System.IO.Directory.Exists(frameworkVersion))
            {
                // When several v2.x directories exist, the first in the order GetDirectories
                // returns is used.
                string[] dirrectories = System.IO.Directory.GetDirectories(frameworkVersion, "v2.*");
                if (dirrectories.Length > 0)
                    result = dirrectories[0];
            }

            if (System.IO.Directory.Exists(result))
                return result;
            else
                return null;
        }


        /// <summary>
        /// Runs aspnet_regiis.exe from the framework directory without a window. Returns an empty
        /// string on success, or Error: text built from the tool's output or from an exception
        /// message.
        /// </summary>
        public static string AspNetRegIIS(string virtualDirectory)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                Process proc = new Process();
                int ExitCode = -1;
                proc.EnableRaisingEvents = false;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.WorkingDirectory = IISManager.GetFrameworkDirectory();
                proc.StartInfo.FileName = IISManager.GetFrameworkDirectory() + @"\aspnet_regiis.exe";
                // Quotes are stripped from the name before it is wrapped in quotes, so the path
                // stays one argument. -sn applies to that path without recursing into
                // subdirectories.
                if (!string.IsNullOrEmpty(virtualDirectory))
                {
                    proc.StartInfo.Arguments = "-sn \"" + virtualDirectory.Replace("\"", string.Empty) + "\"";
                }
                else
                {
                    proc.StartInfo.Arguments = "-s";
                }

                proc.Start();
                StreamReader soStream = proc.StandardOutput;
                StreamReader seStream = proc.StandardError;
                StringBuilder psStdOut = new StringBuilder(1024);
                StringBuilder psStdErr = new StringBuilder(1024);
                // ReadToEnd returns only when its stream closes at process exit, so the loop body
                // normally runs once. The reads after the loop collect anything still buffered.
                System.Threading.Thread errThread = new System.Threading.Thread(delegate() { psStdErr.Append(seStream.ReadToEnd()); });
                errThread.Start();
                while (!proc.HasExited)
                {
                    psStdOut.Append(soStream.ReadToEnd());
                    proc.WaitForExit(50);
                }
                errThread.Join();
                psStdOut.Append(soStream.ReadToEnd());
                psStdErr.Append(seStream.ReadToEnd());

                string errResult = psStdErr.ToString();
                string outResult = psStdOut.ToString();
                ExitCode = proc.ExitCode;

                soStream.Close();
                seStream.Close();
                proc.Close();
                // Output is reported only on a non-zero exit code, and on success anything the
                // tool printed is discarded. When both streams have text, stderr comes first.
                if (errResult.Length > 0 && ExitCode != 0)
                {
                    sb.Append("Error: " + errResult + "\r\n");
                }
                if (outResult.Length > 0 && ExitCode != 0)
                {
                    sb.Append("Error: " + outResult);
                }
            }
            catch (Exception e)
            {
                // A failure to start the process, such as a missing executable, is returned as
                // text rather than thrown.
                sb.Append("Error: " + e.Message);
            }

            return sb.ToString();
        }

        /// <summary>
        /// True when the node for site 1 exists on the local machine.
        /// </summary>
        public static bool IISExsist()
        {
            return VirDirExists(GetIISPath("localhost", "1"));
        }

        /// <summary>
        /// Returns the raw ServerState value, whose codes match IIServer.IIServerStateEnum. Any
        /// failure is rethrown, so -1 is never returned.
        /// </summary>
        public static long IISState()
        {
            long ret = -1;
            try
            {
                string path = GetIISPath("localhost", "1");
                using (DirectoryEntry entry = new DirectoryEntry(path))
                {
                    ret = Int64.Parse(entry.Properties["ServerState"][0].ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Unlike IISState, this never throws: on any failure Exsist is false and Name carries the
        /// exception message instead of the server comment.
        /// </summary>
        public static IIServer GetIISServer()
        {
            IIServer server = new IIServer();
            try
            {
                string path = GetIISPath("localhost", "1");
                server.Exsist = IISExsist();
                if (server.Exsist)
                {
                    using (DirectoryEntry entry = new DirectoryEntry(path))
                    {
                        long state = Int64.Parse(entry.Properties["ServerState"][0].ToString());
                        // The ServerState number is cast straight to the enum, so a code outside 1 to
                        // 7 gives an unnamed enum value.
                        server.State = (IIServer.IIServerStateEnum)state;
                        server.Name = (string)entry.Properties["ServerComment"][0];
                    }
                }
            }
            catch (Exception ex)
            {
                server.Exsist = false;
                server.Name = ex.Message;
            }

            return server;
        }
    }

    public class IIServer
    {
        public enum IIServerStateEnum : long
        {
            Starting = 1L,
            Started = 2L,
            Stopping = 3L,
            Stopped = 4L,
            Pausing = 5L,
            Paused = 6L,
            Continuing = 7L
        }
        protected string m_Name = "";
        /// <summary>
        /// This initial value remains when the site does not exist, since GetIISServer sets State
        /// only for an existing site.
        /// </summary>
        protected IIServerStateEnum m_State = IIServerStateEnum.Continuing;
        protected bool m_Exsist = false;
        protected System.Collections.Generic.List<string> m_Bindings = new System.Collections.Generic.List<string>();
        public IIServer() { }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public bool Exsist
        {
            get { return m_Exsist; }
            set { m_Exsist = value; }
        }
        public IIServerStateEnum State
        {
            get { return m_State; }
            set { m_State = value; }
        }
        public System.Collections.Generic.List<string> Bindings
        {
            get { return m_Bindings; }
        }
    }

    /// <summary>
    /// Settings for the portal's web application. The Browsable(false) properties are flag values
    /// derived from these settings, and ApplayProperties writes them to the metabase.
    /// </summary>
    public class PortalApplication
    {
        [FlagsAttribute]
        public enum DirBrowseFlagsEnum : long
        {
            MD_DIRBROW_SHOW_DATE = 0x00000002,
            MD_DIRBROW_SHOW_TIME = 0x00000004,
            MD_DIRBROW_SHOW_SIZE = 0x00000008,
            MD_DIRBROW_SHOW_EXTENSION = 0x00000010,
            MD_DIRBROW_LONG_DATE = 0x00000020,
            MD_DIRBROW_LOADDEFAULT = 0x40000000,
            MD_DIRBROW_ENABLED = 0x80000000
        }

        [FlagsAttribute]
        public enum AccessFlagsEnum : long
        {
            MD_ACCESS_READ = 0x00000001,
            MD_ACCESS_WRITE = 0x00000002,
            MD_ACCESS_EXECUTE = 0x00000004,
            MD_ACCESS_SOURCE = 0x00000010,
            MD_ACCESS_SCRIPT = 0x00000200,
            MD_ACCESS_NO_REMOTE_WRITE = 0x00000400,
            MD_ACCESS_NO_REMOTE_READ = 0x00001000,
            MD_ACCESS_NO_REMOTE_EXECUTE = 0x00002000,
            MD_ACCESS_NO_REMOTE_SCRIPT = 0x00004000
        }

        [FlagsAttribute]
        public enum AuthFlagsEnum : long
        {
            MD_AUTH_ANONYMOUS = 0x00000001,
            MD_AUTH_BASIC = 0x00000002,
            MD_AUTH_NT = 0x00000004
        }

        protected string m_Name = "";
        protected string m_Path = "";
        protected string m_VirtualDirectory = "";
        protected bool m_Authanonymous = true;
        protected bool m_AuthBasic = true;
        protected bool m_AuthNTLM = true;
        protected bool m_EnableDirBrowsing = true;
        protected bool m_AccessExecute = true;
        protected bool m_AccessWrite = false;

        /// <summary>
        /// Maps an extension to a handler string; an empty handler is filled with the
        /// aspnet_isapi.dll mapping when the settings are applied.
        /// </summary>
        protected System.Collections.Generic.Dictionary<string, string> m_ScriptMaps = new System.Collections.Generic.Dictionary<string, string>();
        protected AccessFlagsEnum m_AccessFlags = AccessFlagsEnum.MD_ACCESS_READ;
        protected long m_AuthFlags = 0;
        protected bool m_DebugMode = false;

        protected string m_AnonymousUserName = "";
        protected string m_AnonymousUserPass = "";
        protected bool m_ImpersonateAnonymousUser = false;
        protected string m_AspScriptLanguage = "C#";
        protected long m_AspSesionTimeout = 20;
        protected long m_AspScriptTimeout = 90;
        protected System.Collections.Generic.List<string> m_DefaultDoc = new System.Collections.Generic.List<string>();
        protected bool m_EnableDefaultDoc = true;
        protected bool m_AllowAnonymous = true;
        protected string m_DBProvider = "";
        protected string m_DBConnectionString = "";
        protected string m_PortalServiceName = "";
        protected string m_PortalServiceIP = "";
        protected string m_PortalServicePort = "9090";
        protected string m_PortalServicePath = null;
        public PortalApplication()
        {
            // The defaults are read, execute, source and script access, 0x1|0x4|0x10|0x200 = 0x215
            // (533), and anonymous plus NT authentication, 0x1|0x4 = 5.
            m_AccessFlags = AccessFlagsEnum.MD_ACCESS_READ | AccessFlagsEnum.MD_ACCESS_EXECUTE | AccessFlagsEnum.MD_ACCESS_SOURCE | AccessFlagsEnum.MD_ACCESS_SCRIPT;
            m_AuthFlags = (long)(AuthFlagsEnum.MD_AUTH_ANONYMOUS | AuthFlagsEnum.MD_AUTH_NT);

            // These empty handlers are replaced by the ASP.NET ISAPI mapping in ApplayProperties.
            m_ScriptMaps.Add(".iflx", "");
            m_ScriptMaps.Add(".flx", "");
            m_ScriptMaps.Add(".itfx", "");
            m_ScriptMaps.Add(".fplx", "");
            m_ScriptMaps.Add(".umid", "");

            m_ScriptMaps.Add(".err", "");
            DefaultDoc.Add("Default.aspx");
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public string Path
        {
            get { return m_Path; }
            set { m_Path = value; }
        }
        public string VirtualDirectory
        {
            get { return m_VirtualDirectory; }
            set { m_VirtualDirectory = value; }
        }

        public bool EnableDirBrowsing
        {
            get { return m_EnableDirBrowsing; }
            set { m_EnableDirBrowsing = value; }
        }
        public bool AccessExecude
        {
            get { return m_AccessExecute; }
            set { m_AccessExecute = value; }
        }
        public bool AccessWrite
        {
            get { return m_AccessWrite; }
            set { m_AccessWrite = value; }
        }

        public System.Collections.Generic.Dictionary<string, string> ScriptMaps
        {
            get { return m_ScriptMaps; }
            set { m_ScriptMaps = value; }
        }

        /// <summary>
        /// Returns 0 when browsing is off. Otherwise it returns enabled, long date and size:
        /// 0x80000000|0x20|0x8 = 0x80000028, which stays positive because the enum is long.
        /// </summary>
        [Browsable(false)]
        public long DirBrowseFlags
        {
            get
            {
                if (m_EnableDirBrowsing == false)
                    return 0;
                return (long)(
                      DirBrowseFlagsEnum.MD_DIRBROW_ENABLED
                    | DirBrowseFlagsEnum.MD_DIRBROW_LONG_DATE
                    | DirBrowseFlagsEnum.MD_DIRBROW_SHOW_SIZE
                    );
            }
        }

        /// <summary>
        /// The write and execute bits in the stored field follow AccessWrite and AccessExecude on
        /// each read. With the defaults the result is 533, or 535 with write, or 529 without
        /// execute.
        /// </summary>
        [Browsable(false)]
        public long AccessFlags
        {
            get 
            {
                if (m_AccessWrite)
                    m_AccessFlags |= AccessFlagsEnum.MD_ACCESS_WRITE;
                else
                    m_AccessFlags &= ~AccessFlagsEnum.MD_ACCESS_WRITE;
                if (m_AccessExecute)
                    m_AccessFlags |= AccessFlagsEnum.MD_ACCESS_EXECUTE;
                else
                    m_AccessFlags &= ~AccessFlagsEnum.MD_ACCESS_EXECUTE;
                return (long)m_AccessFlags;
            }
        }

        /// <summary>
        /// The constructor's flags, anonymous plus NT (5); the anonymous bit is dropped while
        /// AllowAnonymous is false (4).
        /// </summary>
        [Browsable(false)]
        public long AuthFlags
        {
            get
            {
                if (!m_AllowAnonymous)
                    return m_AuthFlags & ~(long)AuthFlagsEnum.MD_AUTH_ANONYMOUS;
                return m_AuthFlags;
            }
        }

        public bool DebugMode
        {
            get { return m_DebugMode; }
            set { m_DebugMode = value; }
        }
        public string AnonymousUserPass
        {
            get { return m_AnonymousUserPass; }
            set { m_AnonymousUserPass = value; }
        }
        public string AnonymousUserName
        {
            get { return m_AnonymousUserName; }
            set { m_AnonymousUserName = value; }
        }
        public bool ImpersonateAnonymousUser
        {
            get { return m_ImpersonateAnonymousUser; }
            set { m_ImpersonateAnonymousUser = value; }
        }
        public long AspSesionTimeout
        {
            get { return m_AspSesionTimeout; }
            set { m_AspSesionTimeout = value; }
        }
        public long AspScriptTimeout
        {
            get { return m_AspScriptTimeout; }
            set { m_AspScriptTimeout = value; }
        }
        public string AspScriptLanguage
        {
            get { return m_AspScriptLanguage; }
            set { m_AspScriptLanguage = value; }
        }
        public System.Collections.Generic.List<string> DefaultDoc
        {
            get { return m_DefaultDoc; }
            set { m_DefaultDoc = value; }
        }
        public bool EnableDefaultDoc
        {
            get { return m_EnableDefaultDoc; }
            set { m_EnableDefaultDoc = value; }
        }
        public bool AllowAnonymous
        {
            get { return m_AllowAnonymous; }
            set { m_AllowAnonymous = value; }
        }
        /// <summary>
        /// Joins DefaultDoc with commas and drops the trailing one. Example: Default.aspx and
        /// index.htm give Default.aspx,index.htm; an empty list gives an empty string.
        /// </summary>
        public string GetDafaultDocs()
        {
            string defDocs = string.Empty;
            foreach (string doc in m_DefaultDoc)
            {
                defDocs += doc; ;
                defDocs += ",";
            }
            if (defDocs != string.Empty)
                defDocs = defDocs.Substring(0, defDocs.Length - 1);
            return defDocs;
        }

        public string DBProvider
        {
            get { return m_DBProvider; }
            set { m_DBProvider = value; }
        }

        public string DBConnectionString
        {
            get { return m_DBConnectionString; }
            set { m_DBConnectionString = value; }
        }

        public string PortalServiceName
        {
            get { return m_PortalServiceName; }
            set { m_PortalServiceName = value; }
        }

        public string PortalServiceIP
        {
            get { return m_PortalServiceIP; }
            set { m_PortalServiceIP = value; }
        }

        public string PortalServicePort
        {
            get { return m_PortalServicePort; }
            set { m_PortalServicePort = value; }
        }

        public string PortalServicePath
        {
            get { return m_PortalServicePath; }
            set { m_PortalServicePath = value; }
        }
    }
}
