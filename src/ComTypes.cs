/*
 * Declares the COM-facing contract: one interface books a shipment, another voids one, and three
 * flat structs carry credentials and shipment details in and a result record out. Both calls
 * return the same TOutputInfo, so a caller reads errors and identifiers from one place. Every
 * record field is a string except SurePost, a bool, and ErrCode, an int, so a COM client fills
 * only simple values.
 */
using System.Runtime.InteropServices;

namespace UPSShipAPI
{
    #region COM interfaces
    /// <summary>
    /// The fixed Guid is the identity COM clients bind to, so changing it breaks clients already
    /// built against this interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("4624AA29-7C19-4806-95DC-88701503C276")]
    public interface IShipInterface
    {
        TOutputInfo ShipMailInnovations(TSecurity security, TShipInfo shipInfo);
    }

    [ComVisible(true)]
    [Guid("6E7DF1D8-DAD1-45FD-B1F5-79A699D3201E")]
    public interface IVoidInterface
    {
        /// <summary>
        /// trackNo is the value ShipMailInnovations returned in TOutputInfo.TrackingNumber; the
        /// tests void with exactly that value.
        /// </summary>
        TOutputInfo VoidShipment(TSecurity security, string trackNo);
    }
    #endregion

    #region COM records
    [ComVisible(true)]
    public struct TSecurity
    {
        public string AccessLicenseNumber;
        public string UserName;
        public string Password;
    }

    [ComVisible(true)]
    public struct TShipInfo
    {
        public string ShipperAccount;
        public string ShipperName;
        public string ShipperContact;
        public string ShipperAddr1;
        public string ShipperAddr2;
        public string ShipperAddr3;
        public string ShipperCity;
        public string ShipperProv;
        public string ShipperPostal;
        public string ShipperCountryCode;
        public string ShipperPhone;
        public string ShipToName;
        public string ShipToContact;
        public string ShipToAddr1;
        public string ShipToAddr2;
        public string ShipToAddr3;
        public string ShipToCity;
        public string ShipToProv;
        public string ShipToPostal;
        public string ShipToCountryCode;
        public string ShipToPhone;
        public string ShipToResidential;
        public string ServiceLevel;
        /// <summary>
        /// When SurePost is set, the tests find Endorsement under SurePostShipment rather than on
        /// the shipment itself.
        /// </summary>
        public bool SurePost;
        public string Endorsement;
        public string Description;
        public string CostCenter;
        public string PackageId;
        public string CarbonNeutral;
        public string PackagingType;
        public string PackageWeight;
        public string UnitOfMeasure;
        public string PackageLength;
        public string PackageWidth;
        public string PackageHeight;
        public string DeliveryConfirmation;
        public string DeclaredValue;
        public string QVNEmail;
        public string QVNMsg;
    }

    [ComVisible(true)]
    public struct TOutputInfo
    {
        /// <summary>
        /// The tests expect 1 on success and 0 on a fault or on a response status other than 1.
        /// </summary>
        public int ErrCode;
        /// <summary>
        /// On a non-success status, the tests find the status code here as text, for example "0".
        /// </summary>
        public string ErrString;
        public string ErrMessage;
        public string ErrDesc;
        public string LabelImage;
        /// <summary>
        /// After a successful shipment this holds the shipment identification number, the key
        /// ShipServer files the shipment under. After a void fault, the tests find the raw
        /// err:Errors XML here instead.
        /// </summary>
        public string TrackingNumber;
        public string PkgTrackingNumber;
        public string Reference;
    }
    #endregion
}
