// Client proxy of the carrier's Void web service, in the form a web reference generates with
// public fields; it holds only the members that UPSShipAPI.cs uses.
namespace UPSShipAPI.VoidWebReference {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name="VoidBinding", Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
    public partial class VoidService : SoapHttpClientProtocol {
        /// <summary>
        /// Sent as the header of ProcessVoid. This UPSSecurity is a separate class from the Ship
        /// proxy's, so the Ship header object cannot be assigned here.
        /// </summary>
        public UPSSecurity UPSSecurityValue;

        public VoidService() {
            // As with the Ship proxy, the endpoint is read once, when the proxy is built.
            this.Url = global::UPSShipAPI.Properties.Settings.Default.UPSShipAPI_VoidWebReference_VoidService;
        }

        /// <summary>
        /// The Void service uses the Void v1.1 namespace for its body elements, while the security
        /// header and the common types stay at v1.0.
        /// </summary>
        [SoapHeader("UPSSecurityValue")]
        [SoapDocumentMethod(Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("VoidShipmentResponse", Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
        public VoidShipmentResponse ProcessVoid([XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")] VoidShipmentRequest VoidShipmentRequest) {
            // A SOAP fault from the void service is thrown as a SoapException, not returned; the
            // tests see such faults as ErrCode 0 with the detail text in ErrDesc.
            object[] results = this.Invoke("ProcessVoid", new object[] { VoidShipmentRequest });
            return ((VoidShipmentResponse)(results[0]));
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0")]
    [XmlRoot(Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0", IsNullable=false)]
    public partial class UPSSecurity : SoapHeader {
        public UPSSecurityUsernameToken UsernameToken;
        public UPSSecurityServiceAccessToken ServiceAccessToken;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0")]
    public partial class UPSSecurityUsernameToken {
        public string Username;
        public string Password;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0")]
    public partial class UPSSecurityServiceAccessToken {
        public string AccessLicenseNumber;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public partial class RequestType {
        [XmlElement("RequestOption")]
        public string[] RequestOption;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public partial class ResponseType {
        public CodeDescriptionType ResponseStatus;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public partial class CodeDescriptionType {
        public string Code;
        public string Description;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
    public partial class VoidShipmentRequest {
        [XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public RequestType Request;
        public VoidShipmentRequestVoidShipment VoidShipment;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
    public partial class VoidShipmentRequestVoidShipment {
        /// <summary>
        /// Names the whole shipment to void; TrackingNumber below repeats once per package number
        /// given.
        /// </summary>
        public string ShipmentIdentificationNumber;
        [XmlElement("TrackingNumber")]
        public string[] TrackingNumber;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
    public partial class VoidShipmentResponse {
        [XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public ResponseType Response;
        /// <summary>
        /// Carries the outcome of the void itself, separate from Response.ResponseStatus; the tests
        /// find its Description, "Voided", in ErrMessage.
        /// </summary>
        public VoidShipmentResponseSummaryResult SummaryResult;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1")]
    public partial class VoidShipmentResponseSummaryResult {
        public CodeDescriptionType Status;
    }
}
