/*
 * Receives portal archives over SOAP and installs them into the web application. Each operation
 * first checks the caller's UserHeader credentials against the Portal Administrators group before
 * it touches any file. A portal archive arrives either whole through UploadPortal or in pieces
 * through BeginUploadPortal, UploadPortalPart and EndUploadPortal, called in that order, and all
 * of them use the same .zip under NewPortal named after the portal. Installing extracts that zip
 * into the Portal folder, sets the portal name in PortalConfig and saves it at the application
 * root. The portal operations report errors in a WServiceReturn rather than throwing them.
 */
using System;
using System.IO;
using ZalmeDor;
using System.Web.Services;
using System.Web.Services.Protocols;
using obleRix.ZipLib;
using System.Web.Hosting;
using System.Xml.Serialization;



namespace PortalBuilder.UploadWebService {
	[WebService(Namespace="http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	public class UploadWS : System.Web.Services.WebService {
		/// <summary>
		/// ASP.NET fills this from the incoming SOAP header for methods marked
		/// SoapHeader("UserHeader"), matching the member by that name.
		/// </summary>
		UserHeader m_UserHeader;

		public UploadWS() {
            // Sometimes problem with NTLM prompt
            Context.Response.ContentType = null;
            System.Security.Principal.IPrincipal p = this.User;
		}
		
		~UploadWS() {

		}

        public UserHeader UserHeader {
            get {
                return m_UserHeader;
            }
            set {
                m_UserHeader = value;
            }
        }

        public string StorageFolder {
            get {
                // Maps to StorageStuff under the application root. Unlike NewPortalFolder, it is
                // not created here, so the folder has to exist already for Upload to write into
                // it.
                string folder = HostingEnvironment.MapPath("~/StorageStuff/");
                return folder;
            }
        }

        public string PortalFolder {
            get {
                string folder = HostingEnvironment.MapPath("~/Portal/");
                return folder;
            }
        }

        /// <summary>
        /// Creates the folder on first read, so the archive and chunk files that GetPortalFileName
        /// names have a directory to go into.
        /// </summary>
        public string NewPortalFolder {
            get {
                string folder = HostingEnvironment.MapPath("~/NewPortal/");
                if(!Directory.Exists(folder)) {
                    Directory.CreateDirectory(folder);
                }
                return folder;
            }
        }

        public string PortalConfigFolder {
            get {
                // The application root, which is passed to PortalConfig.Save.
                string folder = HostingEnvironment.MapPath("~/");
                return folder;
            }
        }

		[WebMethod]
		[SoapHeader("UserHeader", Required=true)]
		public bool Upload( byte[] fileBytes ) {
			// This call sits outside any try block, so failed authentication reaches the client as
			// a SOAP fault rather than as a return value.
			this.UserAuthentication();
			// Names the file after the current tick count, as <ticks>.bin under StorageStuff.
			// Names stay distinct as long as calls fall on different ticks.
			string fileName = this.StorageFolder+DateTime.Now.Ticks.ToString()+".bin";
			// The StreamWriter only opens the file. The bytes go through a BinaryWriter on its
			// base stream, and Write(byte[]) writes them raw, with no length prefix.
			StreamWriter sw = new StreamWriter( fileName );
			try {
				BinaryWriter bw = new BinaryWriter( sw.BaseStream );
				bw.Write( fileBytes );
				sw.Flush();
			}
			finally {
				sw.Close();
			}
			return true;
		}
        [WebMethod]
        [SoapHeader("UserHeader", Required=true)]
        public WServiceReturn<bool> UploadPortal( byte[] portalBytes, string portalName ) {
            // Raises the request time limit to 500 seconds, because the whole archive is written
            // and then extracted within this one request.
            this.Server.ScriptTimeout = 500;
            WServiceReturn<bool> ret = new WServiceReturn<bool>();
			StreamWriter sw = null;
			try {
                this.UserAuthentication();
                string fileName = this.GetPortalFileName( portalName );
                // Opens the file without append, so this upload replaces an existing zip of the
                // same name.
                sw = new StreamWriter( fileName );
                BinaryWriter bw = new BinaryWriter( sw.BaseStream );
                bw.Write( portalBytes );
                sw.Flush();
                sw.Close();
                // The writer is closed and cleared before extraction, so the zip is no longer open
                // for writing while ExtractFolder reads it, and the finally block then skips its
                // close.
                sw = null;			
                // The config is changed only after extraction succeeds. The descriptor becomes
                // portalName plus .pdsr, so a portal named Sales points at Sales.pdsr.
                obleRix.ZipLib.ZipUtil.ExtractFolder( fileName, PortalFolder, null );
                // Change the config file
                PortalConfig.Config.PortalDescriptorName = portalName+".pdsr";
                PortalConfig.Config.ApplicationName = portalName;
                PortalConfig.Config.NewPortal = true;
                // If any step above throws, this save is skipped and the exception text is
                // returned with Sucess false.
                PortalConfig.Save(this.PortalConfigFolder);
                ret.Sucess = true;

                ret.Object = true;
			}
            catch( Exception ex ) {
                ret.Sucess = false;
                ret.Exception = ex.ToString();
            }
			finally {
				if( sw != null ) {
					sw.Close();
				}
				sw = null;
			}
            return ret;
		}

        [WebMethod]
        [SoapHeader("UserHeader", Required=true)]
        public WServiceReturn<bool> RestartApplication() {
            WServiceReturn<bool> ret = new WServiceReturn<bool>();
			try {
                this.UserAuthentication();
                // Touch the web.config
                string webConfigFile = HostingEnvironment.MapPath("~/") + "Web.config";
                // Resets the attributes first, so a read-only flag does not make the timestamp
                // updates fail.
                File.SetAttributes( webConfigFile, FileAttributes.Normal );
                File.SetLastAccessTime( webConfigFile, DateTime.Now );
                File.SetLastWriteTime( webConfigFile, DateTime.Now );                
                ret.Sucess = true;
                ret.Object = true;
			}
            catch( Exception ex ) {
                ret.Sucess = false;
                ret.Exception = ex.ToString();
            }
            return ret;
		}

        /// <summary>
        /// Either returns true or throws. Callers ignore the return value and rely on the exception
        /// to stop before any file work.
        /// </summary>
        private bool UserAuthentication() {
            // Checks the header's user name and password, and membership of the Portal
            // Administrators group, through LoginUser.
            if(	LoginUser.ValidateUser( this.UserHeader.UserName, this.UserHeader.Password, "Portal Administrators" ) ) {
                return true;
            }
            else {
                throw new Exception( "You must be in Portal Administrators windows user group." );
            }
        }

        private string GetPortalFileName( string portalName ) {
            // Resolves NewPortalFolder to an absolute path and ensures it ends with a separator,
            // so the prefix test below does not accept a sibling folder such as NewPortal2.
            string folder = Path.GetFullPath( this.NewPortalFolder );
            if( !folder.EndsWith( Path.DirectorySeparatorChar.ToString() ) ) {
                folder += Path.DirectorySeparatorChar;
            }
            // GetFullPath collapses any .. segments in portalName. A name of ..\Web resolves to
            // Web.zip in the application root, fails the prefix test and raises ArgumentException,
            // which the callers return as Sucess false.
            string fileName = Path.GetFullPath( folder + portalName + ".zip" );
            if( !fileName.StartsWith( folder, StringComparison.OrdinalIgnoreCase ) ) {
                throw new ArgumentException( "Invalid portal name.", "portalName" );
            }
            return fileName;
        }

        [WebMethod]
        [SoapHeader("UserHeader", Required=true)]
        public WServiceReturn<bool> BeginUploadPortal( string portalName ) {
            WServiceReturn<bool> ret = new WServiceReturn<bool>();
			try {
                this.UserAuthentication();
                string fileName = this.GetPortalFileName( portalName );
                // Deleting any earlier archive lets the appending UploadPortalPart calls start
                // from an empty file.
                if( File.Exists( fileName ) ) {
                    File.Delete( fileName );
                }
                ret.Sucess = true;
                ret.Object = true;
			}
            catch( Exception ex ) {
                ret.Sucess = false;
                ret.Exception = ex.ToString();
            }
			finally {

            }
            return ret;
        }
        
        [WebMethod]
        [SoapHeader("UserHeader", Required=true)]
        public WServiceReturn<bool> UploadPortalPart( byte[] portalBytes, string portalName ) {
            WServiceReturn<bool> ret = new WServiceReturn<bool>();
			StreamWriter sw = null;
			try {
                this.UserAuthentication();
                string fileName = this.GetPortalFileName( portalName );
                // The true argument opens the file in append mode, so each chunk lands after the
                // previous ones. Each chunk must therefore be sent once and in order.
                sw = new StreamWriter( fileName, true );
                BinaryWriter bw = new BinaryWriter( sw.BaseStream );
                bw.Write( portalBytes );
                sw.Flush();
                sw.Close();
                sw = null;			
                ret.Sucess = true;

                ret.Object = true;
			}
            catch( Exception ex ) {
                ret.Sucess = false;
                ret.Exception = ex.ToString();
            }
			finally {
				if( sw != null ) {
					sw.Close();
				}
				sw = null;
			}
            return ret;
		}

        [WebMethod]
        [SoapHeader("UserHeader", Required=true)]
        public WServiceReturn<bool> EndUploadPortal( string portalName ) {
            WServiceReturn<bool> ret = new WServiceReturn<bool>();
			try {
                this.UserAuthentication();
                string fileName = this.GetPortalFileName( portalName );
                // Extracts everything appended since BeginUploadPortal and then applies the same
                // config update as UploadPortal. The zip itself stays in NewPortal.
                obleRix.ZipLib.ZipUtil.ExtractFolder( fileName, PortalFolder, null );
                // Change the config file
                PortalConfig.Config.PortalDescriptorName = portalName+".pdsr";
                PortalConfig.Config.ApplicationName = portalName;
                PortalConfig.Config.NewPortal = true;
                PortalConfig.Save(this.PortalConfigFolder);
                ret.Sucess = true;

                ret.Object = true;
			}
            catch( Exception ex ) {
                ret.Sucess = false;
                ret.Exception = ex.ToString();
            }
			finally {
            }
            return ret;
		}
	}

    /// <summary>
    /// Result wrapper for the portal operations. Sucess starts false and Exception starts null, so
    /// a caller sees true only when the method reached its success lines. Object holds the payload
    /// and is default(T) until set.
    /// </summary>
    public class WServiceReturn<T> : MarshalByRefObject {
		T m_Object;
		bool m_Sucess = false;
		string m_Exception = null;
		public WServiceReturn() {}
		public bool Sucess {
			set {
				m_Sucess = value;
			}
			get {
				return m_Sucess;
			}
		}
		public T Object {
			set {
				m_Object = value;
			}
			get {
				return m_Object;
			}
		}
		public string Exception {
			set {
				m_Exception = value;
			}
			get {
				return m_Exception;
			}
		}
    }

    /// <summary>
    /// Serialized as a SOAP header element in the tempuri namespace. With the parameterless
    /// constructor, UserName starts as an empty string and Password as null.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    [XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class UserHeader : System.Web.Services.Protocols.SoapHeader {
        string m_UserName = "";
        string m_Password = null;
        public UserHeader() {
        }
        public UserHeader( string userName, string pass ) {
            m_UserName = userName;
            m_Password = pass;
        }
        public string UserName {
            get {
                return m_UserName;
            }
            set {
                m_UserName = value;
            }
        }
        public string Password {
            get {
                return m_Password;
            }
            set {
                m_Password = value;
            }
        }
    }
}
