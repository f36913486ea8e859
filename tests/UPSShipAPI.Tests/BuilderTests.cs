/*
 * Tests the static ShipUPS helpers that turn plain values into proxy types, plus one
 * ProcessShipment call to a port where nothing listens. The assembly attribute turns off parallel
 * runs because these tests and ServiceTests rewrite the shared Settings.Default endpoints.
 * FreePort also supplies ServiceTests with a port for each server.
 */
using System.Net;
using System.Net.Sockets;
using UPSShipAPI.Properties;
using UPSShipAPI.ShipWebReference;
using Xunit;

// The tests point the process-wide settings at their own address, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UPSShipAPI.Tests
{
    public class BuilderTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose a free loopback port; the port is read back and
        /// released so that a server or URL can use it.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void ShipToTakesPhoneBeforeCountryAndShipFromTheReverse()
        {
            // BuildShipToType takes the phone before the country code, while BuildShipFrom takes
            // the country before the phone; the assertions catch a swap in either.
            ShipToType shipTo = ShipUPS.BuildShipToType("Jane Doe", "Jane", "1 Main St", "Atlanta", "30301", "GA", "4045550100", "US");
            Assert.Equal("4045550100", shipTo.Phone.Number);
            Assert.Equal("US", shipTo.Address.CountryCode);
            Assert.Equal(new[] { "1 Main St", "", "" }, shipTo.Address.AddressLine);

            ShipFromType shipFrom = ShipUPS.BuildShipFrom("Acme", "Bob", "9 Dock Rd", "Macon", "31201", "GA", "US", "4785550199");
            Assert.Equal("4785550199", shipFrom.Phone.Number);
            Assert.Equal("US", shipFrom.Address.CountryCode);
            Assert.Equal(new[] { "9 Dock Rd" }, shipFrom.Address.AddressLine);
        }

        [Fact]
        public void OnlyOneMarksTheShipToAsResidential()
        {
            TShipInfo info = new TShipInfo { ShipToResidential = "1" };
            // Only "1" yields the empty indicator element; "Y" leaves it null, so the element is
            // omitted.
            Assert.Equal("", ShipUPS.BuildShipToTypeFromRecord(info).Address.ResidentialAddressIndicator);
            info.ShipToResidential = "Y";
            Assert.Null(ShipUPS.BuildShipToTypeFromRecord(info).Address.ResidentialAddressIndicator);
        }

        [Fact]
        public void PackagesGetTheirWeightInPoundsAndTheirPackingCode()
        {
            // The expected weights, 5 and 12, match each PackType's last argument and come out in
            // LBS; the packing code comes from its second argument.
            PackageType[] types = ShipUPS.PackageToPackageType(new[] {
                new Package(new PackType(0, "02", "Box", 5), "books", 10),
                new Package(new PackType(1, "03", "Tube", 12), "maps", 0) });
            Assert.Equal(2, types.Length);
            Assert.Equal("5", types[0].PackageWeight.Weight);
            Assert.Equal("LBS", types[0].PackageWeight.UnitOfMeasurement.Code);
            Assert.Equal("03", types[1].Packaging.Code);
            Assert.Equal("12", types[1].PackageWeight.Weight);
        }

        [Fact]
        public void ProcessShipmentFailsWhenNothingListens()
        {
            // The URL names a port that was just released, so the connection should be refused;
            // the setting is changed before the call because the proxy reads it when built.
            Settings.Default["UPSShipAPI_ShipWebReference_ShipService"] = "http://localhost:" + FreePort() + "/webservices/Ship";
            ShipmentResponse response;
            string errTitle, errMessage;
            bool ok = ShipUPS.ProcessShipment(new TSecurity(), "A1", new ShipToType(), new ShipFromType(), new PackageType[0],
                false, "03", null, null, null, null, null, out response, out errTitle, out errMessage);
            Assert.False(ok);
            Assert.Null(response);
            Assert.False(string.IsNullOrEmpty(errMessage));
            // The expected title depends on the message: null when the message mentions transport,
            // otherwise "Web Exception".
            Assert.Equal(errMessage.ToLower().Contains("transport") ? null : "Web Exception", errTitle);
        }
    }
}
