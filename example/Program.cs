// Plays a COM client's part: it ships one package through IShipInterface and voids it again
// through IVoidInterface, printing each returned record.
using System;
using UPSShipAPI;

namespace Example
{
    /// <summary>
    /// Ships one package and then voids it by the returned number, printing the record after each
    /// step.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The three error fields go on the first line and the identifiers on the second. The label
        /// is reported only by its length, and a null LabelImage counts as zero characters.
        /// </summary>
        static void Print(string title, TOutputInfo info)
        {
            Console.WriteLine(title + ": ErrCode " + info.ErrCode + ", ErrString " + info.ErrString + ", ErrMessage " + info.ErrMessage);
            Console.WriteLine("  TrackingNumber " + info.TrackingNumber + ", PkgTrackingNumber " + info.PkgTrackingNumber
                + ", Reference " + info.Reference + ", label " + (info.LabelImage ?? "").Length + " characters");
        }

        static void Main()
        {
            TSecurity security = new TSecurity { AccessLicenseNumber = "SAMPLE0001", UserName = "sampleuser", Password = "samplepass" };
            // Fields left unset here, such as ShipperAddr2, the dimensions and SurePost, keep
            // their default values of null or false in the struct.
            TShipInfo shipInfo = new TShipInfo {
                ShipperAccount = "A12345", ShipperName = "Acme Books", ShipperContact = "Bob Smith", ShipperAddr1 = "9 Dock Rd",
                ShipperCity = "Macon", ShipperProv = "GA", ShipperPostal = "31201", ShipperCountryCode = "US", ShipperPhone = "4785550199",
                ShipToName = "Jane Doe", ShipToAddr1 = "1 Main St", ShipToCity = "Atlanta", ShipToProv = "GA", ShipToPostal = "30301",
                ShipToCountryCode = "US", ShipToPhone = "4045550100", ShipToResidential = "1",
                ServiceLevel = "M4", PackagingType = "62", PackageWeight = "12", UnitOfMeasure = "OZS", Description = "Books" };

            // The class has the same name as its namespace, so it must be written in full here;
            // inside this file a bare UPSShipAPI refers to the namespace.
            IShipInterface ship = new UPSShipAPI.UPSShipAPI();
            TOutputInfo shipped = ship.ShipMailInnovations(security, shipInfo);
            Print("Ship", shipped);

            IVoidInterface voider = new UPSVoidAPI();
            // Nothing checks shipped.ErrCode first, so the void is attempted even after a failed
            // shipment, when TrackingNumber may be null.
            Print("Void", voider.VoidShipment(security, shipped.TrackingNumber));
        }
    }
}
