/*
 * Ties the licence check to the web application. Init builds a machine key from the computer name
 * and the application's virtual path, then decrypts the vendor key file in the application root
 * and compares its text with a vendor number derived from that key. The result is kept in static
 * fields, so every module instance and every reader of HasLicense shares one answer. SetVendorKey
 * accepts a new key only when it equals the expected vendor number, writes it encrypted, re-runs
 * the check and touches web.config. Init must run before VendorNo, CheckLicense or SetVendorKey
 * are used, because they read the machine key it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using obleRix.LicenseV2.Encryption;
using obleRix.LicenseV2.DigitalSignature;
using System.IO;
using obleRix.LicenseV2.WMI;
using PortalBuilder.Base;
using PortalBuilder.Base.License;

namespace PortalBuilder.ASP
{
    public class LicenseModule : ServiceManger, IHttpModule
    {
        /// <summary>
        /// Static, so the licence state is shared by all module instances in the app domain; it
        /// stays false until CheckLicense finds a matching key file.
        /// </summary>
        private static bool m_HasLicense = false;
        /// <summary>
        /// 是否得到有效的授权
        /// </summary>
        public static bool HasLicense { get { return LicenseModule.m_HasLicense; } }

        /// <summary>
        /// Empty until Init replaces it; VendorNo is derived from whatever value it holds when
        /// read.
        /// </summary>
        private static String m_MachineKey = "";
        /// <summary>
        /// 产品序列号
        /// </summary>
        public static String MachineKey { get { return LicenseModule.m_MachineKey; } }

        /// <summary>
        /// Created in the constructor and held statically, so each new module instance replaces
        /// them for every caller.
        /// </summary>
        private static EncryptService encService = null;
        private static DSService dsService = null;
        private static WMIService wmiService = null;

        /// <summary>
        /// Application descriptor whose GetHID value is inserted into both the machine key and the
        /// vendor number.
        /// </summary>
        private static CApplication m_App = null;
        private static int m_hInt = 113;
        /// <summary>
        /// Relative file name, resolved against the application root with MapPath in CheckLicense
        /// and SetVendorKey.
        /// </summary>
        private static string VendorFile = "VendorKey.key";

        public LicenseModule()
        {
            encService = new EncryptService();
            dsService = new DSService();
            // Both services are registered with the base manager before InitializeServices runs,
            // so they are ready before Init calls dsService.
            AddService(encService);
            AddService(dsService);
            this.InitializeServices(null);
            // The application name includes the machine name, so the descriptor differs from one
            // computer to the next.
            m_App = new CApplication(Environment.MachineName + "@oXPortalEngine", "1", "0", "0", new LicenseRequstAtribute(true, "oXPortalEngine", "1", "0", "0", 27));
        }
        ~LicenseModule()
        {
        }

        /// <summary>
        /// 格式化产品序列号
        /// </summary>
        internal static string VendorNo
        {
            // Expected key: the licence key derived from MachineKey, with the HID formatted as
            // three zero-padded digits inserted, then passed through FormatKey; an HID of 7
            // becomes "007". CheckLicense and SetVendorKey both compare against this value.
            get { return dsService.FormatKey(dsService.InsertHInt(string.Format("{0:D3}", m_App.GetHID()), dsService.GetLicenceKey(MachineKey))); }
        }

        /// <summary>
        /// 检查当前计算机是否通过授权
        /// </summary>
        private static void CheckLicense()
        {
            // Needs HttpContext.Current to map the path, so it can only run while a request
            // context exists.
            string VendorFilePath = HttpContext.Current.Server.MapPath("~/" + VendorFile);
            if (File.Exists(VendorFilePath))
            {
                // A null decryption result counts as no licence, the same as a missing file.
                byte[] buffer = encService.DecryptFile(VendorFilePath);
                if (buffer != null)
                {
                    StringBuilder strContent = new StringBuilder();
                    // Each byte becomes one char, the inverse of the char-to-byte loop in
                    // SetVendorKey.
                    foreach (byte b in buffer)
                    {
                        strContent.Append((char)b);
                    }
                    string strEncrypt = strContent.ToString();
                    // Any mismatch, such as a key made for another machine or application path,
                    // clears the flag.
                    if (strEncrypt == VendorNo)
                        m_HasLicense = true;
                    else
                        m_HasLicense = false;
                }
                else
                    m_HasLicense = false;
            }
            else
                m_HasLicense = false;
        }

        /// <summary>
        /// 更新web.config最后更新时间，强制使授权失效
        /// </summary>
        private static void TouchWebConfig()
        {
            string path = HttpContext.Current.Server.MapPath("~/web.config");
            // Attributes are reset first so the timestamp updates succeed even on a read-only
            // file; ASP.NET restarts the application when web.config changes.
            File.SetAttributes(path, FileAttributes.Normal);
            File.SetLastAccessTime(path, DateTime.Now);
            File.SetLastWriteTime(path, DateTime.Now);
        }
        public static bool SetVendorKey(string vendorKey)
        {
            // Returns false and writes nothing unless the supplied key equals VendorNo exactly.
            if (vendorKey != VendorNo)
                return false;
            else
            {
                string VendorFilePath = HttpContext.Current.Server.MapPath("~/" + VendorFile);
                List<byte> allBytes = new List<byte>();
                foreach (char c in vendorKey)
                {
                    // Stores one byte per char, keeping only the low eight bits of each character.
                    allBytes.Add((byte)c);
                }
                encService.EncryptToFile(allBytes.ToArray(), VendorFilePath);

                // The check reads back the file just written, so HasLicense reflects what is on
                // disk before web.config is touched.
                CheckLicense();
                TouchWebConfig();
                return true;
            }
        }
        #region IHttpModule Members

        public void Dispose()
        { }

        public void Init(HttpApplication context)
        {

            context.BeginRequest += new EventHandler(context_BeginRequest);

            m_MachineKey = dsService.FormatKey(dsService.GetLicenceKey("Test,Test"));

            ComputerID cid = new ComputerID();
            cid.ComputerName = Environment.MachineName;
            // The application's virtual path fills the disk-serial slot, so one server yields a
            // different key for each application path.
            cid. DiskSN = context.Context.Request.ApplicationPath;
            LicenceReguest license = new LicenceReguest(cid, m_App);
            // Uses the same HID insertion and FormatKey step as VendorNo, applied to a
            // serial-number key built from the request text.
            m_MachineKey = dsService.FormatKey(dsService.InsertHInt(string.Format("{0:D3}", m_App.GetHID()),
                dsService.GetSerialNumberKey(license.ToString())));

            //检查是否得到授权
            CheckLicense();
        }

        private void context_BeginRequest(object sender, EventArgs e)
        {
            HttpApplication app = sender as HttpApplication;
            HttpRequest req = app.Request;
            HttpResponse resp = app.Response;

            //强制使用授权页，该功能提交到父级实现
            if (!req.Path.EndsWith("License.aspx"))
            {
            }
        }

        #endregion
    }


}
