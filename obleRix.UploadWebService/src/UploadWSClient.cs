/*
 * Wraps the UploadWS SOAP service for callers. Each operation has a blocking method that calls
 * Invoke and a Begin/End pair that calls BeginInvoke and EndInvoke on the base
 * SoapHttpClientProtocol. Operations marked with the UserHeader SOAP header send the value of the
 * UserHeader property with the request, so callers assign it before calling them. A chunked portal
 * upload runs BeginUploadPortal, then UploadPortalPart once per chunk, then EndUploadPortal, while
 * UploadPortal sends the whole archive in one call. Each result is element 0 of the object array
 * the base class returns, cast to bool or WServiceReturn<bool>.
 */
namespace PortalBuilder.UploadWebService {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="UploadWS", Namespace="http://tempuri.org/")]
    public class UploadWSClient : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Credentials sent with each marked operation; it stays null until a caller assigns the
        /// UserHeader property.
        /// </summary>
        UserHeader m_UserHeader = null;
        
        /// <remarks/>
        public UploadWSClient() {
        }
        
        ~UploadWSClient() {
        }
        
        /// <summary>
        /// Must stay a public member named UserHeader, because the SoapHeaderAttribute on each
        /// operation finds the header value through that member name when it builds the request.
        /// </summary>
        public UserHeader UserHeader {
            get {
                return m_UserHeader;
            }
            set {
                m_UserHeader = value;
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Upload", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Upload([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileBytes) {
            // Invoke sends fileBytes as a base64 element in a document/literal wrapped request for
            // the Upload action and blocks until the reply arrives. The constructor sets no Url,
            // so the caller sets Url on the base class before this.
            object[] results = this.Invoke("Upload", new object[] {
                        fileBytes});
            // The single bool return value is element 0 of the results array. A SOAP fault from
            // the server surfaces as an exception from Invoke instead.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpload(System.AsyncCallback callback, object asyncState, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] fileBytes) {
            // Starts the same Upload call without blocking. The callback and asyncState values
            // pass to the base class and come back through the IAsyncResult that is handed to
            // EndUpload.
            return this.BeginInvoke("Upload", new object[] {
                        fileBytes}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndUpload(System.IAsyncResult ar) {
            // EndInvoke waits for the call started by BeginUpload if it has not finished yet, then
            // returns its results array.
            object[] results = this.EndInvoke(ar);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WServiceReturn<bool> UploadPortal([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] portalBytes, string portalName) {
            // Sends the whole portal archive and its name in one request. The server writes the
            // file, extracts it and updates its configuration within this same call.
            object[] results = this.Invoke("UploadPortal", new object[] {
                        portalBytes,
                        portalName});
            // Errors raised inside the server method come back as Sucess false, with the exception
            // text in Exception, rather than as a thrown exception.
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpload(System.AsyncCallback callback, object asyncState, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] portalBytes, string portalName) {
            // This BeginUpload overload differs from the one above by its extra portalName
            // argument. It starts the UploadPortal operation, and its result is read with
            // EndUploadPortal(IAsyncResult).
            return this.BeginInvoke("UploadPortal", new object[] {
                        portalBytes,
                        portalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public WServiceReturn<bool> EndUploadPortal(System.IAsyncResult ar) {
            // Takes an IAsyncResult, which keeps it apart from the EndUploadPortal(string)
            // operation further down.
            object[] results = this.EndInvoke(ar);
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RestartApplication", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WServiceReturn<bool> RestartApplication(bool force) {
            // On success the server has touched its Web.config, so the web application reloads and
            // the calls that follow may wait for it to start again.
            object[] results = this.Invoke("RestartApplication", new object[] {
                        force});
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRestartApplication(System.AsyncCallback callback, object asyncState, bool force) {
            return this.BeginInvoke("RestartApplication", new object[] {
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public WServiceReturn<bool> EndRestartApplication(System.IAsyncResult ar) {
            object[] results = this.EndInvoke(ar);
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadPortalPart", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WServiceReturn<bool> UploadPortalPart([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] portalBytes, string portalName) {
            // Sends one chunk, which the server appends to the archive file named after
            // portalName. Chunks therefore go in order, and only after BeginUploadPortal has
            // removed any earlier file of that name.
            object[] results = this.Invoke("UploadPortalPart", new object[] {
                        portalBytes,
                        portalName});
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUploadPortalPart(System.AsyncCallback callback, object asyncState, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] portalBytes, string portalName) {
            return this.BeginInvoke("UploadPortalPart", new object[] {
                        portalBytes,
                        portalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public WServiceReturn<bool> EndUploadPortalPart(System.IAsyncResult ar) {
            object[] results = this.EndInvoke(ar);
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BeginUploadPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WServiceReturn<bool> BeginUploadPortal(string portalName) {
            // A blocking operation that forms the first step of the chunked upload. It asks the
            // server to delete any existing archive for portalName.
            object[] results = this.Invoke("BeginUploadPortal", new object[] {
                        portalName});
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBeginUploadPortal(System.AsyncCallback callback, object asyncState, string portalName) {
            // Asynchronous form of the BeginUploadPortal operation, which is why Begin appears
            // twice in the name. Finish it with EndBeginUploadPortal.
            return this.BeginInvoke("BeginUploadPortal", new object[] {
                        portalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public WServiceReturn<bool> EndBeginUploadPortal(System.IAsyncResult ar) {
            object[] results = this.EndInvoke(ar);
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("UserHeader")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/EndUploadPortal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WServiceReturn<bool> EndUploadPortal(string portalName) {
            // Last step of the chunked upload: the server extracts the assembled archive and
            // rewrites the portal configuration. Call it only after every chunk has been sent.
            object[] results = this.Invoke("EndUploadPortal", new object[] {
                        portalName});
            return ((WServiceReturn<bool>)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEndUploadPortal(System.AsyncCallback callback, object asyncState, string portalName) {
            // Asynchronous form of the EndUploadPortal operation; its result is read with
            // EndEndUploadPortal.
            return this.BeginInvoke("EndUploadPortal", new object[] {
                        portalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public WServiceReturn<bool> EndEndUploadPortal(System.IAsyncResult ar) {
            object[] results = this.EndInvoke(ar);
            return ((WServiceReturn<bool>)(results[0]));
        }
    }
}
