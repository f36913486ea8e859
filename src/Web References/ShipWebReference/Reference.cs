// Client proxy of the carrier's Ship web service, in the form a web reference generates with
// public fields; it holds only the members that UPSShipAPI.cs uses.
namespace UPSShipAPI.ShipWebReference {
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [WebServiceBinding(Name="ShipBinding", Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipService : SoapHttpClientProtocol {
        /// <summary>
        /// This object is sent as the SOAP header of ProcessShipment, as the SoapHeader attribute
        /// names it, and it carries the credentials the service checks. Set it before calling.
        /// </summary>
        public UPSSecurity UPSSecurityValue;

        public ShipService() {
            // The endpoint is read from application settings only here, when the proxy is built.
            // Changing Settings.Default, as the tests do, affects only proxies built afterwards.
            this.Url = global::UPSShipAPI.Properties.Settings.Default.UPSShipAPI_ShipWebReference_ShipService;
        }

        /// <summary>
        /// Document/literal with a bare parameter: the request object itself becomes the
        /// ShipmentRequest body element in the Ship namespace, and the ShipmentResponse element is
        /// read back as the return value.
        /// </summary>
        [SoapHeader("UPSSecurityValue")]
        [SoapDocumentMethod(Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElement("ShipmentResponse", Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
        public ShipmentResponse ProcessShipment([XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")] ShipmentRequest ShipmentRequest) {
            // Invoke serializes the request, posts it to Url and deserializes the reply. A SOAP
            // fault surfaces as a SoapException and a transport failure as a WebException, not as
            // a returned response.
            object[] results = this.Invoke("ProcessShipment", new object[] { ShipmentRequest });
            return ((ShipmentResponse)(results[0]));
        }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0")]
    [XmlRoot(Namespace="http://www.ups.com/XMLSchema/XOLTWS/UPSS/v1.0", IsNullable=false)]
    public partial class UPSSecurity : SoapHeader {
        /// <summary>
        /// UsernameToken and ServiceAccessToken become children of the UPSSecurity header in the
        /// UPSS namespace; ShipServer reads Username, Password and AccessLicenseNumber from exactly
        /// these paths.
        /// </summary>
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
        /// <summary>
        /// ResponseStatus holds the Code and Description that tell success from failure. The tests
        /// treat Code 1 as success and otherwise expect the code in ErrString and the Description
        /// in ErrMessage.
        /// </summary>
        public CodeDescriptionType ResponseStatus;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
    public partial class CodeDescriptionType {
        public string Code;
        public string Description;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentRequest {
        /// <summary>
        /// Request is serialized in the Common namespace while its siblings stay in the Ship
        /// namespace, so this attribute must stay for the service to find it.
        /// </summary>
        [XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public RequestType Request;
        public ShipmentType Shipment;
        /// <summary>
        /// Describes the label image to return: its format code and its stock size.
        /// </summary>
        public LabelSpecificationType LabelSpecification;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentType {
        public string Description;
        public ShipperType Shipper;
        public ShipToType ShipTo;
        public ShipFromType ShipFrom;
        public PaymentInfoType PaymentInformation;
        public ServiceType Service;
        public ShipmentTypeShipmentServiceOptions ShipmentServiceOptions;
        /// <summary>
        /// The array writes one Package element per item, with no wrapper; a two-package shipment
        /// gets one PackageResults back per package.
        /// </summary>
        [XmlElement("Package")]
        public PackageType[] Package;
        /// <summary>
        /// An empty SurePostType still writes the element, and ShipServer adds a USPSPICNumber to
        /// the results as soon as the element exists.
        /// </summary>
        public SurePostType SurePostShipment;
        /// <summary>
        /// The same endorsement can go here or inside SurePostShipment. With SurePost set, the
        /// tests expect it only inside SurePostShipment and this element absent.
        /// </summary>
        public string USPSEndorsement;
        public string CostCenter;
        public string PackageID;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class SurePostType {
        public string USPSEndorsement;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipperType {
        public string Name;
        public string AttentionName;
        public ShipPhoneType Phone;
        /// <summary>
        /// The shipper's account number; ShipServer requires it and builds the shipment id from it.
        /// </summary>
        public string ShipperNumber;
        public ShipAddressType Address;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipToType {
        public string Name;
        public string AttentionName;
        public ShipPhoneType Phone;
        /// <summary>
        /// The ship-to address uses ShipToAddressType, which adds the residential indicator.
        /// Shipper and ship-from use the base ShipAddressType.
        /// </summary>
        public ShipToAddressType Address;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipFromType {
        public string Name;
        public string AttentionName;
        public ShipPhoneType Phone;
        public ShipAddressType Address;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipPhoneType {
        public string Number;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    [XmlInclude(typeof(ShipToAddressType))]
    public partial class ShipAddressType {
        [XmlElement("AddressLine")]
        public string[] AddressLine;
        public string City;
        public string StateProvinceCode;
        public string PostalCode;
        public string CountryCode;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipToAddressType : ShipAddressType {
        /// <summary>
        /// Works by presence: an empty string writes an empty element that marks the address
        /// residential, while null leaves the element out. The tests tell the two cases apart this
        /// way.
        /// </summary>
        public string ResidentialAddressIndicator;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PaymentInfoType {
        [XmlElement("ShipmentCharge")]
        public ShipmentChargeType[] ShipmentCharge;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentChargeType {
        public string Type;
        public BillShipperType BillShipper;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class BillShipperType {
        public string AccountNumber;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ServiceType {
        public string Code;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentTypeShipmentServiceOptions {
        /// <summary>
        /// Also works by presence: the tests expect an empty element when CarbonNeutral is set and
        /// none otherwise.
        /// </summary>
        public string UPScarbonneutralIndicator;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackageType {
        public PackagingType Packaging;
        public DimensionsType Dimensions;
        /// <summary>
        /// Weight and dimensions each carry their own unit; the tests expect LBS for the weight and
        /// IN for the dimensions.
        /// </summary>
        public PackageWeightType PackageWeight;
        public PackageServiceOptionsType PackageServiceOptions;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackagingType {
        public string Code;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class DimensionsType {
        public ShipUnitOfMeasurementType UnitOfMeasurement;
        public string Length;
        public string Width;
        public string Height;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackageWeightType {
        public ShipUnitOfMeasurementType UnitOfMeasurement;
        /// <summary>
        /// The weight is text, not a number; ShipServer parses it with the invariant culture and
        /// refuses values that are missing or not above zero.
        /// </summary>
        public string Weight;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipUnitOfMeasurementType {
        public string Code;
        public string Description;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackageServiceOptionsType {
        public DeliveryConfirmationType DeliveryConfirmation;
        public PackageDeclaredValueType DeclaredValue;
        public PSONotificationType Notification;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class DeliveryConfirmationType {
        public string DCISType;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackageDeclaredValueType {
        /// <summary>
        /// The tests expect type code 01 and currency USD when DeclaredValue is set on the record.
        /// </summary>
        public DeclaredValueType Type;
        public string CurrencyCode;
        public string MonetaryValue;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class DeclaredValueType {
        public string Code;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PSONotificationType {
        public string NotificationCode;
        public EmailDetailsType EMail;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class EmailDetailsType {
        [XmlElement("EMailAddress")]
        public string[] EMailAddress;
        public string Memo;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class LabelSpecificationType {
        public LabelImageFormatType LabelImageFormat;
        public LabelStockSizeType LabelStockSize;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class LabelImageFormatType {
        public string Code;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class LabelStockSizeType {
        public string Height;
        public string Width;
    }

    [XmlType(AnonymousType=true, Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentResponse {
        [XmlElement(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0")]
        public ResponseType Response;
        public ShipmentResultsType ShipmentResults;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class ShipmentResultsType {
        /// <summary>
        /// The id that voids the whole shipment later; it is what ends up in
        /// TOutputInfo.TrackingNumber.
        /// </summary>
        public string ShipmentIdentificationNumber;
        [XmlElement("PackageResults")]
        public PackageResultsType[] PackageResults;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class PackageResultsType {
        public string TrackingNumber;
        public LabelType ShippingLabel;
        /// <summary>
        /// Sent only for some shipments; ShipServer adds it when SurePostShipment is present or the
        /// service code starts with M.
        /// </summary>
        public string USPSPICNumber;
    }

    [XmlType(Namespace="http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0")]
    public partial class LabelType {
        /// <summary>
        /// Base64 text of the label bytes; the tests decode it as UTF-8 to read the ZPL inside.
        /// </summary>
        public string GraphicImage;
    }
}
