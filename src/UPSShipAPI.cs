/*
 * Builds UPS Ship and Void web-service requests from flat records passed in through COM, and
 * returns each outcome as a TOutputInfo record. UPSShipAPI.ShipMailInnovations turns a TShipInfo
 * into ship-to, ship-from and one package object using the ShipUPS builders. It then hands them to
 * ShipUPS.ProcessShipment, which adds credentials, billing and label settings and calls the
 * service. UPSVoidAPI.VoidShipment builds and sends a void request on its own. Both paths set the
 * process-wide ServicePointManager protocol and certificate policy before calling, so those
 * settings affect every other web request in the process. PackType and Package hold package data
 * that PackageToPackageType converts into service package objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services.Protocols;
using System.Net.Security;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;

using UPSShipAPI.ShipWebReference;

namespace UPSShipAPI
{
    #region Class UPSShipAPI -- COM
    /// <summary>
    /// COM-visible entry point for creating a shipment; with ClassInterfaceType.None, COM clients
    /// reach it through the interfaces it implements, here IShipInterface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IShipInterface))]
    [ComVisible(true)]
    [Guid("0BF5420F-F1B1-4e94-B1D6-5031EDFD075F")]
    public class UPSShipAPI : IShipInterface
    {
        /// <summary>
        /// Maps one TShipInfo record to a single-package shipment, submits it and flattens the
        /// outcome into a TOutputInfo. ErrCode is 1 only when a response came back with status code
        /// "1", and 0 otherwise. ErrMessage holds the service's status description if a response
        /// arrived, or the exception text from ProcessShipment if it did not.
        /// </summary>
        public TOutputInfo ShipMailInnovations(TSecurity security, TShipInfo shipInfo)
        {
            // This is a process-wide setting, and ProcessShipment sets it again right before the
            // service call.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ShipToType shipToType = ShipUPS.BuildShipToTypeFromRecord(shipInfo);
            ShipFromType shipFromType = ShipUPS.BuildShipperFromRecord(shipInfo);

            // Exactly one package is sent; the list only ever holds tmpPkg.
            List<PackageType> pkgList = new List<PackageType>();
            PackageType tmpPkg = new PackageType();
            PackageWeightType pkgWgt = new PackageWeightType();
            // Weight and its unit code are passed through as given, with no checks or conversion.
            pkgWgt.Weight = shipInfo.PackageWeight;
            ShipUnitOfMeasurementType uom = new ShipUnitOfMeasurementType();
            uom.Code = shipInfo.UnitOfMeasure;
            pkgWgt.UnitOfMeasurement = uom;
            tmpPkg.PackageWeight = pkgWgt;
            PackagingType packType = new PackagingType();
            packType.Code = shipInfo.PackagingType;
            tmpPkg.Packaging = packType;

            // Dimensions are sent only when all three sides are present; if any one is null, the
            // package goes without dimensions rather than with partial ones.
            if (shipInfo.PackageLength != null && shipInfo.PackageWidth != null && shipInfo.PackageHeight != null)
            {
                DimensionsType dims = new DimensionsType();
                dims.Length = shipInfo.PackageLength;
                dims.Width = shipInfo.PackageWidth;
                dims.Height = shipInfo.PackageHeight;
                ShipUnitOfMeasurementType uom_dims = new ShipUnitOfMeasurementType();
                // The dimension unit is fixed here, independent of shipInfo.UnitOfMeasure, which
                // applies only to weight.
                uom_dims.Code = "IN";
                dims.UnitOfMeasurement = uom_dims;
                tmpPkg.Dimensions = dims;
            }


            // The options container is created only when at least one option is set, so an order
            // with none sends no PackageServiceOptions.
            if (shipInfo.DeliveryConfirmation != null || shipInfo.DeclaredValue != null || shipInfo.QVNEmail != null)
            {
                PackageServiceOptionsType pkgServOpts = new PackageServiceOptionsType();
                if (shipInfo.DeliveryConfirmation != null)
                {
                    DeliveryConfirmationType delsTyp = new DeliveryConfirmationType();
                    delsTyp.DCISType = shipInfo.DeliveryConfirmation;
                    pkgServOpts.DeliveryConfirmation = delsTyp;
                }
                if (shipInfo.DeclaredValue != null)
                {
                    PackageDeclaredValueType decl_val = new PackageDeclaredValueType();
                    DeclaredValueType decltyp = new DeclaredValueType();
                    // Declared value always uses type code "01" and currency USD; only the amount
                    // comes from the record.
                    decltyp.Code = "01";
                    decl_val.Type = decltyp;
                    decl_val.CurrencyCode = "USD";
                    decl_val.MonetaryValue = shipInfo.DeclaredValue;
                    pkgServOpts.DeclaredValue = decl_val;
                }
                if (shipInfo.QVNEmail != null)
                {
                    // The email notification goes to exactly one address, and the memo is attached
                    // only when QVNMsg is non-null.
                    PSONotificationType psono = new PSONotificationType();
                    psono.NotificationCode = "6";
                    EmailDetailsType emailType = new EmailDetailsType();
                    string[] emailAddrArr = { shipInfo.QVNEmail };
                    emailType.EMailAddress = emailAddrArr;
                    if (shipInfo.QVNMsg != null)
                        emailType.Memo = shipInfo.QVNMsg;
                    psono.EMail = emailType;
                    pkgServOpts.Notification = psono;
                }
                tmpPkg.PackageServiceOptions = pkgServOpts;
            }

            pkgList.Add(tmpPkg);

            ShipmentResponse shipmentResponse;
            string errTitle;
            string errMessage;
            // On failure shipmentResponse stays null and errMessage holds the exception text; on
            // success errMessage is null until overwritten below.
            bool ok = ShipUPS.ProcessShipment(security, shipInfo.ShipperAccount, shipToType, shipFromType, pkgList.ToArray(), shipInfo.SurePost, shipInfo.ServiceLevel, shipInfo.Description, shipInfo.Endorsement, shipInfo.CostCenter, shipInfo.PackageId, shipInfo.CarbonNeutral, out shipmentResponse, out errTitle, out errMessage);
            TOutputInfo outRec = new TOutputInfo();
            outRec.ErrMessage = errMessage;
            // A returned response overrides ok and ErrMessage, so its status code must be "1". For
            // example, ProcessShipment can return true while the status code is "0"; the result is
            // then ErrCode 0 and no label fields are read.
            if (shipmentResponse != null)
            {
                outRec.ErrString = shipmentResponse.Response.ResponseStatus.Code;
                outRec.ErrMessage = shipmentResponse.Response.ResponseStatus.Description;
                ok = shipmentResponse.Response.ResponseStatus.Code == "1";
            }
            outRec.ErrCode = ok ? 1 : 0;
            if (ok)
            {
                // Each package result overwrites the same three fields, so with several results
                // the last one's label, tracking number and USPS PIC number remain. With the
                // single package built above there is one result.
                foreach (PackageResultsType rslts in shipmentResponse.ShipmentResults.PackageResults)
                {
                    outRec.LabelImage = rslts.ShippingLabel.GraphicImage;
                    outRec.PkgTrackingNumber = rslts.TrackingNumber;
                    outRec.Reference = rslts.USPSPICNumber;
                }
            }
            if (ok)
            {
                // This is the shipment-level identification number, distinct from the per-package
                // PkgTrackingNumber set above.
                outRec.TrackingNumber = shipmentResponse.ShipmentResults.ShipmentIdentificationNumber;
            }

            return outRec;
        }

    }
    #endregion

    #region Class ShipUPS

    /// <summary>
    /// Static helpers that build service address and package objects and send the ship request;
    /// they keep no state between calls.
    /// </summary>
    public class ShipUPS
    {
        /// <summary>
        /// Builds a ship-to party from separate values. Its parameter list ends with phone and then
        /// country code, the reverse of BuildShipFrom.
        /// </summary>
        public static ShipWebReference.ShipToType BuildShipToType(string name, string attn, string addr, string city,
            string postal, string prov, string phone, string ctryCode)
        {
            ShipToType stT = new ShipToType();
            ShipToAddressType stAT = new ShipToAddressType();
            ShipWebReference.ShipPhoneType stp = new ShipWebReference.ShipPhoneType();
            stp.Number = phone;
            stT.Phone = stp;
            // Three address lines are always sent; only the first is filled, and the other two
            // stay empty strings.
            string[] addrLines = { "", "", "" };
            addrLines[0] = addr;
            stAT.AddressLine = addrLines;
            stAT.City = city;
            stAT.PostalCode = postal;
            stAT.StateProvinceCode = prov;
            stAT.CountryCode = ctryCode;
            stT.Address = stAT;
            stT.Name = name;
            stT.AttentionName = attn;
            return stT;
        }

        /// <summary>
        /// Record-based counterpart of BuildShipToType; all three address lines are copied from the
        /// record, including any that are null.
        /// </summary>
        public static ShipWebReference.ShipToType BuildShipToTypeFromRecord(TShipInfo shipInfo)
        {
            ShipToType stT = new ShipToType();
            ShipToAddressType stAT = new ShipToAddressType();
            ShipWebReference.ShipPhoneType stp = new ShipWebReference.ShipPhoneType();
            stp.Number = shipInfo.ShipToPhone;
            stT.Phone = stp;
            string[] addrLines = { shipInfo.ShipToAddr1, shipInfo.ShipToAddr2, shipInfo.ShipToAddr3 };
            stAT.AddressLine = addrLines;
            stAT.City = shipInfo.ShipToCity;
            stAT.PostalCode = shipInfo.ShipToPostal;
            stAT.StateProvinceCode = shipInfo.ShipToProv;
            stAT.CountryCode = shipInfo.ShipToCountryCode;
            // The residential indicator is set only when ShipToResidential is exactly the string
            // "1"; any other value, null included, leaves it null.
            if (shipInfo.ShipToResidential == "1")
                stAT.ResidentialAddressIndicator = "";
            stT.Address = stAT;
            stT.Name = shipInfo.ShipToName;
            stT.AttentionName = shipInfo.ShipToContact;
            return stT;
        }

        
        /// <summary>
        /// Builds a ship-from party with a single address line; unlike BuildShipToType, the country
        /// code comes before the phone.
        /// </summary>
        public static ShipWebReference.ShipFromType BuildShipFrom(string name, string attn, string addr, string city,
            string postal, string prov, string ctryCode, string phone)
        {
            ShipFromType sft = new ShipFromType();
            ShipAddressType saType = new ShipAddressType();
            string[] addrLines = { addr };
            saType.AddressLine = addrLines;
            saType.City = city;
            saType.PostalCode = postal;
            saType.StateProvinceCode = prov;
            saType.CountryCode = ctryCode;
            sft.Address = saType;
            sft.AttentionName = attn;
            ShipWebReference.ShipPhoneType shipphone = new ShipWebReference.ShipPhoneType();
            shipphone.Number = phone;
            sft.Phone = shipphone;
            sft.Name = name;
            return sft;
        }

        /// <summary>
        /// ShipMailInnovations uses this result both as ShipFrom and, through ProcessShipment, as
        /// the source of the Shipper fields.
        /// </summary>
        public static ShipWebReference.ShipFromType BuildShipperFromRecord(TShipInfo shipInfo)
        {
            ShipFromType sft = new ShipFromType();
            ShipAddressType saType = new ShipAddressType();
            string[] addrLines = { shipInfo.ShipperAddr1, shipInfo.ShipperAddr2, shipInfo.ShipperAddr3 };
            saType.AddressLine = addrLines;
            saType.City = shipInfo.ShipperCity;
            saType.PostalCode = shipInfo.ShipperPostal;
            saType.StateProvinceCode = shipInfo.ShipperProv;
            saType.CountryCode = shipInfo.ShipperCountryCode;
            sft.Address = saType;
            sft.AttentionName = shipInfo.ShipperContact;
            ShipWebReference.ShipPhoneType shipphone = new ShipWebReference.ShipPhoneType();
            shipphone.Number = shipInfo.ShipperPhone;
            sft.Phone = shipphone;
            sft.Name = shipInfo.ShipperName;
            return sft;
        }

        /// <summary>
        /// Wraps the given parties and packages in a ShipmentRequest, attaches credentials and
        /// sends it. Returns true only when the service call and the read of its results finish
        /// without an exception, so the caller must still check the response status. All out values
        /// start null; on failure errMessage, and sometimes errTitle, describe the exception.
        /// </summary>
        public static bool ProcessShipment(TSecurity security, string account, ShipToType shipTo, ShipFromType shipFrom, PackageType[] packages,
            bool SurePost, string serviceCode, string desc, string endorsement, string costCenter, string packageId,
            string carbonNeutral,
            out ShipmentResponse shipmentResponse, out string errTitle, out string errMessage)
        {
            shipmentResponse = null;
            errTitle = null;
            errMessage = null;
            bool ok = false;
            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ShipService shipSvc = new ShipService();
                ShipmentRequest shipReq = new ShipmentRequest();
                UPSSecurity shipSec = new UPSSecurity();
                UPSSecurityServiceAccessToken shipAcc = new UPSSecurityServiceAccessToken();
                shipAcc.AccessLicenseNumber = security.AccessLicenseNumber;
                shipSec.ServiceAccessToken = shipAcc;
                UPSSecurityUsernameToken shipUserName = new UPSSecurityUsernameToken();
                shipUserName.Username = security.UserName;
                shipUserName.Password = security.Password;
                shipSec.UsernameToken = shipUserName;
                // Credentials travel in the UPSSecurity header value of this proxy instance, and a
                // new ShipService is created on each call.
                shipSvc.UPSSecurityValue = shipSec;

                RequestType request = new RequestType();
                String[] requestOption = { "nonvalidate" };
                request.RequestOption = requestOption;
                shipReq.Request = request;

                // Build the shipment request
                ShipmentType shipment = new ShipmentType();
                shipment.Description = desc;
                // With SurePost the endorsement goes inside the SurePost element; otherwise it is
                // set on the shipment itself, so it is sent either way.
                if (SurePost)
                {
                    SurePostType sp = new SurePostType();
                    sp.USPSEndorsement = endorsement;
                    shipment.SurePostShipment = sp;
                }
                else
                {
                    shipment.USPSEndorsement = endorsement;
                }
                shipment.CostCenter = costCenter;
                ShipperType shipper = new ShipperType();
                shipper.ShipperNumber = account;
                // Charges are billed to the same account used as the shipper number, through one
                // charge entry of type "01".
                PaymentInfoType paymentType = new PaymentInfoType();
                ShipmentChargeType shipmentCharge = new ShipmentChargeType();
                BillShipperType billshipper = new BillShipperType();
                billshipper.AccountNumber = account;
                shipmentCharge.BillShipper = billshipper;
                shipmentCharge.Type = "01";
                ShipmentChargeType[] listShipmentChargeType = { shipmentCharge };
                paymentType.ShipmentCharge = listShipmentChargeType;
                shipment.PaymentInformation = paymentType;
                // The shipper reuses the ship-from address, name, attention and phone objects by
                // reference, so both elements send the same data.
                shipper.Address = shipFrom.Address;
                shipper.Name = shipFrom.Name;
                shipper.AttentionName = shipFrom.AttentionName;
                shipper.Phone = shipFrom.Phone;
                shipment.Shipper = shipper;
                shipment.ShipFrom = shipFrom;
                shipment.ShipTo = shipTo;
                ServiceType serviceType = new ServiceType();
                serviceType.Code = serviceCode; // Service level
                shipment.Service = serviceType;
                shipment.PackageID = packageId;
                // The carbon-neutral option is added only when carbonNeutral is exactly "1";
                // otherwise no shipment service options are set.
                if (carbonNeutral == "1")
                {
                    ShipmentTypeShipmentServiceOptions shipOpts = new ShipmentTypeShipmentServiceOptions();
                    shipOpts.UPScarbonneutralIndicator = "";
                    shipment.ShipmentServiceOptions = shipOpts;
                }
                shipment.Package = packages;

                LabelSpecificationType label = new LabelSpecificationType();
                LabelStockSizeType stockSize = new LabelStockSizeType();
                // Label stock size is fixed at 4 by 6 inches and the image format code at ZPL,
                // with sizes passed as strings.
                stockSize.Height = "6"; // inches
                stockSize.Width = "4"; // inches
                label.LabelStockSize = stockSize;
                LabelImageFormatType labImage = new LabelImageFormatType();
                labImage.Code = "ZPL";
                label.LabelImageFormat = labImage;
                shipReq.LabelSpecification = label;

                shipReq.Shipment = shipment;

                // This is a process-wide certificate policy:
                // TrustAllCertificatePolicy.CheckValidationResult accepts a server certificate
                // only when the reported problem code is 0.
                ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
                shipmentResponse = shipSvc.ProcessShipment(shipReq);
                // If ShipmentResults is null, the NullReferenceException from this line lands in
                // the general catch below and ok stays false.
                PackageResultsType[] results = shipmentResponse.ShipmentResults.PackageResults;
                ok = true;
            }
            catch (SoapException soapEx)
            {
                // The message is the text of the last child node of the SOAP fault detail.
                errMessage = soapEx.Detail.LastChild.InnerText;
                errTitle = "Shipping Problem";
            }
            catch (System.Net.WebException webEx)
            {
                // The test is case-insensitive: when the message mentions "transport", errTitle
                // stays null and only errMessage is set.
                if (!webEx.Message.ToLower().Contains("transport"))
                {
                    errTitle = "Web Exception";
                }
                errMessage = webEx.Message;
            }
            catch (Exception ex)
            {
                // This is the same test as above for any other exception type, and it sets the
                // title "Transport Exception" only when the message does not mention transport.
                if (!ex.Message.ToLower().Contains("transport"))
                {
                    errTitle = "Transport Exception";
                }
                errMessage = ex.Message;
            }
            return ok;
        }

        /// <summary>
        /// Converts Package objects one-to-one, in order, into service PackageType objects carrying
        /// only weight and packaging code, with weight always labelled as pounds. An empty array
        /// gives an empty result. A null array, or an element whose PackingType is null, throws
        /// NullReferenceException.
        /// </summary>
        public static PackageType[] PackageToPackageType(Package[] packages)
        {
            PackageType[] packageTypes = new PackageType[packages.Length];
            for (int i = 0; i < packages.Length; i++)
            {
                PackageType pType = new PackageType();
                PackageWeightType pkgWeight = new PackageWeightType();
                // The integer weight becomes its decimal string; for example, 12 gives "12".
                pkgWeight.Weight = Convert.ToString(packages[i].PackingType.Weight);
                ShipUnitOfMeasurementType packagingUOM = new ShipUnitOfMeasurementType();
                packagingUOM.Code = "LBS";
                packagingUOM.Description = "pounds";
                pkgWeight.UnitOfMeasurement = packagingUOM;
                pType.PackageWeight = pkgWeight;
                PackagingType packType = new PackagingType();
                packType.Code = packages[i].PackingType.Code;
                pType.Packaging = packType;
                packageTypes[i] = pType;

            }
            return packageTypes;
        }
    }
    #endregion

    #region Class TrustAllCertificatePolicy - support for old api
    /// <summary>
    /// This ICertificatePolicy implementation is installed by both the ship call and the void call.
    /// </summary>
    public class TrustAllCertificatePolicy : ICertificatePolicy
    {
        public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, WebRequest req, int problem)
        {
            // Returns true only for problem code 0; any nonzero code rejects the certificate.
            return problem == 0;
        }
    }
    #endregion

    #region Class PackType
    /// <summary>
    /// Describes one packaging option with an index, code, description and integer weight.
    /// PackageToPackageType reads it through Package.PackingType.
    /// </summary>
    public class PackType
    {
        private int mIndex;
        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        private string mCode;
        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        private string mDescription;
        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        private int mWeight;
        public int Weight
        {
            get { return mWeight; }
            set { mWeight = value; }
        }

        /// <summary>
        /// All four values are stored as given, with no range or null checks.
        /// </summary>
        public PackType(int index, string code, string desc, int wgt)
        {
            Index = index;
            Code = code;
            Description = desc;
            Weight = wgt;
        }

        /// <summary>
        /// The string form is the description alone, which is null if the constructor received
        /// null.
        /// </summary>
        public override string ToString()
        {
            return mDescription;
        }
    }
    #endregion

    #region Class Package
    /// <summary>
    /// Pairs a PackType with contents text and a declared value; PackageToPackageType reads only
    /// PackingType.
    /// </summary>
    public class Package
    {
        private PackType mPackType;
        public PackType PackingType
        {
            get { return mPackType; }
            set { mPackType = value; }
        }

        private string mContents;
        public string Contents
        {
            get { return mContents; }
            set { mContents = value; }
        }

        private Double mDeclaredValue;
        public Double DeclaredValue
        {
            get { return mDeclaredValue; }
            set { mDeclaredValue = value; }
        }

        public Package(PackType typ, string contents, Double declVal)
        {
            PackingType = typ;
            Contents = contents;
            DeclaredValue = declVal;
        }

    }
    #endregion

    #region Class - UPSVoidAPI
    /// <summary>
    /// COM-visible entry point for voiding a shipment, reached through IVoidInterface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IVoidInterface))]
    [ComVisible(true)]
    [Guid("D3AE5C62-7DFA-468e-8E66-26682FDAEBEF")]
    public class UPSVoidAPI : IVoidInterface
    {
        /// <summary>
        /// Sends a void request for trackNo and reports the outcome in a TOutputInfo. ErrCode
        /// starts at 0 and becomes 1 only when the response status code is "1". Exceptions are
        /// caught and reported in the result, never rethrown.
        /// </summary>
        public TOutputInfo VoidShipment(TSecurity security, string trackNo)
        {
            TOutputInfo void_info = new TOutputInfo();
            void_info.ErrCode = 0;

            try
            {
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                VoidWebReference.VoidService voidSvc = new VoidWebReference.VoidService();
                VoidWebReference.VoidShipmentRequest voidReq = new VoidWebReference.VoidShipmentRequest();
                VoidWebReference.RequestType request = new VoidWebReference.RequestType();
                string[] requestOption = { "1" };
                request.RequestOption = requestOption;
                voidReq.Request = request;
                VoidWebReference.VoidShipmentRequestVoidShipment voidShip = new VoidWebReference.VoidShipmentRequestVoidShipment();
                // The same value is sent both as the shipment identification number and as the
                // only tracking number.
                voidShip.ShipmentIdentificationNumber = trackNo;
                string[] voidTracking = { trackNo };
                voidShip.TrackingNumber = voidTracking;
                voidReq.VoidShipment = voidShip;
                VoidWebReference.UPSSecurity voidSec = new VoidWebReference.UPSSecurity();
                VoidWebReference.UPSSecurityServiceAccessToken voidAcc = new VoidWebReference.UPSSecurityServiceAccessToken();
                voidAcc.AccessLicenseNumber = security.AccessLicenseNumber;
                voidSec.ServiceAccessToken = voidAcc;
                VoidWebReference.UPSSecurityUsernameToken voiduser = new VoidWebReference.UPSSecurityUsernameToken();
                voiduser.Username = security.UserName;
                voiduser.Password = security.Password;
                voidSec.UsernameToken = voiduser;
                voidSvc.UPSSecurityValue = voidSec;
                // Sets the same process-wide certificate policy as ProcessShipment, before the
                // service call.
                ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();
                VoidWebReference.VoidShipmentResponse voidResp = voidSvc.ProcessVoid(voidReq);
                if (voidResp != null)
                {
                    void_info.ErrString = voidResp.Response.ResponseStatus.Code;
                    // ErrMessage comes from the summary status description, while ErrCode and
                    // ErrString follow the response status code.
                    void_info.ErrMessage = voidResp.SummaryResult.Status.Description;
                    void_info.ErrCode = voidResp.Response.ResponseStatus.Code == "1" ? 1 : 0;
                }
                else
                {
                    // A null response keeps ErrCode at 0, with a fixed message.
                    void_info.ErrMessage = "Unknown error";
                }
            }
            catch (SoapException soapEx)
            {
                // For SOAP faults, ErrDesc gets the last detail node's text and TrackingNumber
                // carries that node's raw XML; ErrCode stays 0.
                void_info.ErrMessage = soapEx.Message;
                void_info.ErrDesc = soapEx.Detail.LastChild.InnerText;
                void_info.TrackingNumber = soapEx.Detail.LastChild.OuterXml;
            }
            catch (Exception ex)
            {
                // Any other exception yields its message with ErrCode 0, the same as the initial
                // value.
                void_info.ErrMessage = ex.Message;
                void_info.ErrCode = 0;
            }
            return void_info;
        }
    }
    #endregion
}
