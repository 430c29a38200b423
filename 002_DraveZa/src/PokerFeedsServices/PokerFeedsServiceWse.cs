#pragma warning disable 1591

namespace DraveZa.PokerFeedsServices {
    using System;
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Client of the feed service (SOAP 1.1, document/literal). Its URL is the setting
    /// PokerFeedsServiceUrl in DraveZa.exe.config, whichever program hosts DraveZa.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PokerFeedsServiceSoap", Namespace=PokerFeedsServiceWse.ServiceNamespace)]
    public class PokerFeedsServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <summary>
        /// This is used both as the prefix of every SOAPAction and as the XML namespace of
        /// requests, responses and data types. It has to match the service exactly, or calls and
        /// their results do not bind.
        /// </summary>
        public const string ServiceNamespace = "http://www.feedhost.example/PokerFeedsServices/";
        
        public PokerFeedsServiceWse() {
            // The config is opened for this assembly's own file rather than the running program's.
            // If the key is missing, the indexer returns null and reading Value throws
            // NullReferenceException.
            this.Url = ConfigurationManager.OpenExeConfiguration(typeof(PokerFeedsServiceWse).Assembly.Location).AppSettings.Settings["PokerFeedsServiceUrl"].Value;
        }
        
        [SoapDocumentMethod(ServiceNamespace + "Login", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool Login(long[] physicalAddresses) {
            object[] results = this.Invoke("Login", new object[] {
                        physicalAddresses});
            // The single return value arrives as the first element of results.
            return ((bool)(results[0]));
        }
        
        [SoapDocumentMethod(ServiceNamespace + "Logout", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Logout() {
            this.Invoke("Logout", new object[0]);
        }
        
        [SoapDocumentMethod(ServiceNamespace + "GetLanvoRas", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public LanvoRa[] GetLanvoRas() {
            object[] results = this.Invoke("GetLanvoRas", new object[0]);
            return ((LanvoRa[])(results[0]));
        }
        
        /// <summary>
        /// The gzip-compressed capture profiles (ProfilesRepository) of a poker client.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetCaptureProfile", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType="base64Binary")]
        public byte[] GetCaptureProfile(int pokerClientId) {
            // The bytes travel as base64 text and are returned still compressed; the caller has to
            // unzip them.
            object[] results = this.Invoke("GetCaptureProfile", new object[] {
                        pokerClientId});
            return ((byte[])(results[0]));
        }
        
        /// <summary>
        /// The gzip-compressed hand history parser settings of a poker client.
        /// </summary>
        [SoapDocumentMethod(ServiceNamespace + "GetHandHistoryParserSettings", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType="base64Binary")]
        public byte[] GetHandHistoryParserSettings(int pokerClientId) {
            object[] results = this.Invoke("GetHandHistoryParserSettings", new object[] {
                        pokerClientId});
            return ((byte[])(results[0]));
        }
    }
    
    /// <summary>
    /// A poker network and its clients.
    /// </summary>
    [XmlType(Namespace=PokerFeedsServiceWse.ServiceNamespace)]
    public class LanvoRa {
        
        /// <summary>
        /// The ids travel as XML attributes and the other fields as child elements, so moving a
        /// field between the two changes the wire format.
        /// </summary>
        [XmlAttribute]
        public int LanvoRaId;
        
        public string Name;
        
        public PokerClient[] PokerClients;
    }
    
    [XmlType(Namespace=PokerFeedsServiceWse.ServiceNamespace)]
    public class PokerClient {
        
        [XmlAttribute]
        public int PokerClientId;
        
        public string Name;
        
        public string OpenTableScript;
        
        public string RegisterKey;
        
        public string RegisterValue;
        
        public string DefaultPath;
        
        public string FileName;
        
        public string StartParameters;
        
        public string NotesFileName;
        
        public string PokerClientUrl;
    }
    
    public class PokerPlayer {
    }
    
    public class PokerTable {
    }
    
    public class PokerTournament {
    }
    
    public class PokerActivity {
    }
    
    public class ActivityRequest {
    }
}
