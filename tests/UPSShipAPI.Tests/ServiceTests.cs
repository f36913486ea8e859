/*
 * End-to-end tests that run both COM entry points and ShipUPS.ProcessShipment against a ShipServer
 * on a fresh local port. The constructor starts a server and points both endpoint settings at it,
 * and Dispose stops it. Because xUnit builds a new instance per test, each test gets an empty
 * shipment store. Assertions check both the returned record and the request XML the server kept,
 * so they cover what was sent as well as what came back.
 */
using System;
using System.Text;
using System.Xml;
using Stubs;
using UPSShipAPI.Properties;
using UPSShipAPI.ShipWebReference;
using Xunit;

namespace UPSShipAPI.Tests
{
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// These credentials match the ones the server is given in the constructor; a test changes
        /// a copy to provoke the 9100 fault.
        /// </summary>
        static readonly TSecurity Security = new TSecurity { AccessLicenseNumber = "LIC1", UserName = "shipper", Password = "secret" };
        readonly ShipServer server;

        public ServiceTests()
        {
            int port = BuilderTests.FreePort();
            server = new ShipServer(port, "LIC1", "shipper", "secret");
            server.Start();
            Settings.Default["UPSShipAPI_ShipWebReference_ShipService"] = "http://localhost:" + port + "/webservices/Ship";
            Settings.Default["UPSShipAPI_VoidWebReference_VoidService"] = "http://localhost:" + port + "/webservices/Void";
        }

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Sets every field the server requires, with a 2 LBS weight. Each call returns a fresh
        /// struct, so tests can add options without touching other tests.
        /// </summary>
        static TShipInfo Parcel()
        {
            return new TShipInfo {
                ShipperAccount = "A12345", ShipperName = "Acme", ShipperAddr1 = "9 Dock Rd", ShipperCity = "Macon",
                ShipperProv = "GA", ShipperPostal = "31201", ShipperCountryCode = "US", ShipperPhone = "4785550199",
                ShipToName = "Jane Doe", ShipToAddr1 = "1 Main St", ShipToCity = "Atlanta", ShipToProv = "GA",
                ShipToPostal = "30301", ShipToCountryCode = "US", ShipToPhone = "4045550100",
                ServiceLevel = "93", PackagingType = "02", PackageWeight = "2", UnitOfMeasure = "LBS" };
        }

        /// <summary>
        /// Prefixes each step with the Ship namespace: "Package/Dimensions/Length" becomes
        /// "//s:Shipment/s:Package/s:Dimensions/s:Length". A missing node gives null, which lets
        /// tests check that an element was left out.
        /// </summary>
        static string At(XmlDocument doc, string path)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0");
            XmlNode node = doc.SelectSingleNode("//s:Shipment/" + path.Replace("/", "/s:").Insert(0, "s:"), ns);
            return node == null ? null : node.InnerText;
        }

        [Fact]
        public void ShipMailInnovationsBooksAPackageWithItsOptions()
        {
            TShipInfo info = Parcel();
            info.PackageLength = "10"; info.PackageWidth = "8"; info.PackageHeight = "4";
            info.DeclaredValue = "25.00"; info.QVNEmail = "jane@example.com"; info.QVNMsg = "On its way";
            info.ShipToResidential = "1"; info.CarbonNeutral = "1"; info.SurePost = true; info.Endorsement = "1";
            IShipInterface api = new UPSShipAPI();
            TOutputInfo result = api.ShipMailInnovations(Security, info);

            Assert.Equal(1, result.ErrCode);
            Assert.Equal("1", result.ErrString);
            Assert.NotNull(result.PkgTrackingNumber);
            Assert.NotNull(result.Reference);
            string zpl = Encoding.UTF8.GetString(Convert.FromBase64String(result.LabelImage));
            Assert.StartsWith("^XA", zpl);
            Assert.Contains("Jane Doe", zpl);

            // The record's TrackingNumber is the server's shipment id, so it indexes Shipments
            // directly and yields the request the server received.
            XmlDocument request = server.Shipments[result.TrackingNumber].Request;
            Assert.Equal("IN", At(request, "Package/Dimensions/UnitOfMeasurement/Code"));
            Assert.Equal("10", At(request, "Package/Dimensions/Length"));
            Assert.Equal("01", At(request, "Package/PackageServiceOptions/DeclaredValue/Type/Code"));
            Assert.Equal("USD", At(request, "Package/PackageServiceOptions/DeclaredValue/CurrencyCode"));
            Assert.Equal("jane@example.com", At(request, "Package/PackageServiceOptions/Notification/EMail/EMailAddress"));
            // An empty string, not null, shows these elements were sent empty, as
            // ShipToResidential "1" and CarbonNeutral "1" require.
            Assert.Equal("", At(request, "ShipTo/Address/ResidentialAddressIndicator"));
            Assert.Equal("", At(request, "ShipmentServiceOptions/UPScarbonneutralIndicator"));
            Assert.Equal("1", At(request, "SurePostShipment/USPSEndorsement"));
            Assert.Null(At(request, "USPSEndorsement"));
        }

        [Fact]
        public void ASoapFaultComesBackInTheRecord()
        {
            TSecurity wrong = Security;
            wrong.Password = "guess";
            TOutputInfo result = new UPSShipAPI().ShipMailInnovations(wrong, Parcel());
            Assert.Equal(0, result.ErrCode);
            // The fault detail's Severity, Code and Description are joined with no separator:
            // "Hard" + "9100" + the description.
            Assert.Equal("Hard9100Invalid access license number, user name or password", result.ErrMessage);
        }

        [Fact]
        public void AStatusOtherThanOneIsAFailure()
        {
            // A status of "0" is neither a fault nor a success, so the record reports failure with
            // the status text and no tracking number.
            server.StatusCode = "0";
            server.StatusDescription = "Not shipped";
            TOutputInfo result = new UPSShipAPI().ShipMailInnovations(Security, Parcel());
            Assert.Equal(0, result.ErrCode);
            Assert.Equal("0", result.ErrString);
            Assert.Equal("Not shipped", result.ErrMessage);
            Assert.Null(result.TrackingNumber);
        }

        [Fact]
        public void VoidShipmentVoidsABookedShipment()
        {
            TOutputInfo shipped = new UPSShipAPI().ShipMailInnovations(Security, Parcel());
            IVoidInterface api = new UPSVoidAPI();
            TOutputInfo voided = api.VoidShipment(Security, shipped.TrackingNumber);
            Assert.Equal(1, voided.ErrCode);
            Assert.Equal("Voided", voided.ErrMessage);
            // The void reached the server's record of the same shipment, found by the id returned
            // from shipping.
            Assert.True(server.Shipments[shipped.TrackingNumber].Voided);
        }

        [Fact]
        public void VoidShipmentOfAnUnknownNumberReturnsTheFault()
        {
            TOutputInfo voided = new UPSVoidAPI().VoidShipment(Security, "NOSUCH");
            Assert.Equal(0, voided.ErrCode);
            // For a void fault the joined detail is expected in ErrDesc, not ErrMessage as for a
            // ship fault, and TrackingNumber carries the raw err:Errors XML.
            Assert.Equal("Hard9300No shipment NOSUCH to void", voided.ErrDesc);
            Assert.StartsWith("<err:Errors", voided.TrackingNumber);
        }

        [Fact]
        public void ProcessShipmentBooksTwoPackagesThroughTheOlderCalls()
        {
            ShipToType shipTo = ShipUPS.BuildShipToType("Jane Doe", "Jane", "1 Main St", "Atlanta", "30301", "GA", "4045550100", "US");
            ShipFromType shipFrom = ShipUPS.BuildShipFrom("Acme", "Bob", "9 Dock Rd", "Macon", "31201", "GA", "US", "4785550199");
            PackageType[] packages = ShipUPS.PackageToPackageType(new[] {
                new Package(new PackType(0, "02", "Box", 5), "books", 10),
                new Package(new PackType(1, "02", "Box", 3), "maps", 0) });
            ShipmentResponse response;
            string errTitle, errMessage;
            // The lower-level call returns success as a bool and hands back the response and any
            // error title and message through out parameters.
            bool ok = ShipUPS.ProcessShipment(Security, "A12345", shipTo, shipFrom, packages, false, "03", "Books", null, null, null, null,
                out response, out errTitle, out errMessage);
            Assert.True(ok, errMessage);
            // Two packages in the request give two PackageResults in the response.
            Assert.Equal(2, response.ShipmentResults.PackageResults.Length);
        }
    }
}
