// Stands in for the carrier's Ship and Void web services, which can't be reached here. It serves
// SOAP 1.1 at http://localhost:PORT/webservices/Ship and /Void, checks the UPSSecurity header and
// the shipment, books shipments with ZPL labels and keeps them in memory so that Void finds them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace Stubs
{
    public class Shipment
    {
        public XmlDocument Request;
        public bool Voided;
    }

    public class ShipServer
    {
        const string ShipNs = "http://www.ups.com/XMLSchema/XOLTWS/Ship/v1.0";
        const string VoidNs = "http://www.ups.com/XMLSchema/XOLTWS/Void/v1.1";
        const string CommonNs = "http://www.ups.com/XMLSchema/XOLTWS/Common/v1.0";
        const string ErrorNs = "http://www.ups.com/XMLSchema/XOLTWS/Error/v1.1";

        readonly HttpListener listener = new HttpListener();
        readonly string license, user, password;
        int sequence;
        public readonly Dictionary<string, Shipment> Shipments = new Dictionary<string, Shipment>();
        // The response status every answer carries; a test may set another to get a reply that is no fault and no success.
        public string StatusCode = "1", StatusDescription = "Success";

        class Fault : Exception
        {
            public readonly string Code;
            public Fault(string code, string description) : base(description) { Code = code; }
        }

        public ShipServer(int port, string license, string user, string password)
        {
            listener.Prefixes.Add("http://localhost:" + port + "/webservices/");
            this.license = license;
            this.user = user;
            this.password = password;
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        static void Main(string[] args)
        {
            new ShipServer(int.Parse(args[0]), args[1], args[2], args[3]).Start();
            Console.WriteLine("Ship and Void stand-in listening on http://localhost:" + args[0] + "/webservices/");
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string body;
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(context.Request.InputStream);
                    if (Text(doc, "Envelope/Header/UPSSecurity/ServiceAccessToken/AccessLicenseNumber") != license
                        || Text(doc, "Envelope/Header/UPSSecurity/UsernameToken/Username") != user
                        || Text(doc, "Envelope/Header/UPSSecurity/UsernameToken/Password") != password)
                        throw new Fault("9100", "Invalid access license number, user name or password");
                    string path = context.Request.Url.AbsolutePath;
                    if (path.EndsWith("/Ship"))
                        body = Ship(doc);
                    else if (path.EndsWith("/Void"))
                        body = Void(doc);
                    else
                        throw new Fault("9000", "No service at " + path);
                }
                catch (Exception ex)
                {
                    Fault fault = ex as Fault ?? new Fault("9000", ex.Message);
                    context.Response.StatusCode = 500;
                    body = "<soapenv:Fault><faultcode>soapenv:Client</faultcode><faultstring>The request was refused</faultstring>"
                        + "<detail><err:Errors xmlns:err=\"" + ErrorNs + "\"><err:ErrorDetail><err:Severity>Hard</err:Severity>"
                        + "<err:PrimaryErrorCode><err:Code>" + fault.Code + "</err:Code><err:Description>" + SecurityElement.Escape(fault.Message)
                        + "</err:Description></err:PrimaryErrorCode></err:ErrorDetail></err:Errors></detail></soapenv:Fault>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>"
                    + body + "</soapenv:Body></soapenv:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        string Ship(XmlDocument doc)
        {
            XmlNode shipment = Find(doc, "Envelope/Body/ShipmentRequest/Shipment");
            if (shipment == null)
                throw new Fault("9200", "Missing shipment");
            string shipper = Required(shipment, "Shipper/ShipperNumber", "shipper number");
            Required(shipment, "ShipTo/Name", "ship-to name");
            Required(shipment, "ShipTo/Address/AddressLine", "ship-to address line");
            Required(shipment, "ShipTo/Address/City", "ship-to city");
            Required(shipment, "ShipTo/Address/CountryCode", "ship-to country code");
            string service = Required(shipment, "Service/Code", "service code");
            XmlNode[] packages = shipment.SelectNodes(Path("Package")).Cast<XmlNode>().ToArray();
            if (packages.Length == 0)
                throw new Fault("9200", "Missing package");
            foreach (XmlNode package in packages)
            {
                double weight;
                if (!double.TryParse(Text(package, "PackageWeight/Weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out weight) || weight <= 0)
                    throw new Fault("9200", "Missing or invalid package weight");
            }
            bool withPic = Find(shipment, "SurePostShipment") != null || service.StartsWith("M");
            XmlNode shipTo = Find(shipment, "ShipTo");
            string[] address = shipTo.SelectNodes(Path("Address/AddressLine")).Cast<XmlNode>().Select(n => n.InnerText)
                .Concat(new[] { string.Join(" ", new[] { "City", "StateProvinceCode", "PostalCode", "CountryCode" }.Select(n => Text(shipTo, "Address/" + n))) })
                .Where(l => l.Trim() != "").ToArray();
            int number;
            string id;
            lock (Shipments)
            {
                number = ++sequence;
                id = shipper + service + number.ToString("D6");
                Shipments[id] = new Shipment { Request = doc };
            }
            StringBuilder results = new StringBuilder();
            for (int i = 0; i < packages.Length; i++)
            {
                string tracking = id + (i + 1).ToString("D2");
                // Labels here are always ZPL, whatever LabelSpecification asks for. The carrier's
                // service returns the image format its LabelImageFormat code names.
                StringBuilder zpl = new StringBuilder("^XA^PW812^LL1218^FO40,40^A0N,40,40^FD" + Text(shipTo, "Name") + "^FS");
                for (int line = 0; line < address.Length; line++)
                    zpl.Append("^FO40," + (100 + 40 * line) + "^A0N,30,30^FD" + address[line] + "^FS");
                zpl.Append("^FO40,600^BY3^BCN,200,Y,N,N^FD" + tracking + "^FS^XZ");
                results.Append("<ship:PackageResults><ship:TrackingNumber>" + SecurityElement.Escape(tracking) + "</ship:TrackingNumber>"
                    + "<ship:ShippingLabel><ship:GraphicImage>" + Convert.ToBase64String(Encoding.UTF8.GetBytes(zpl.ToString()))
                    + "</ship:GraphicImage></ship:ShippingLabel>"
                    + (withPic ? "<ship:USPSPICNumber>92" + (number * 100L + i + 1).ToString("D20") + "</ship:USPSPICNumber>" : "")
                    + "</ship:PackageResults>");
            }
            return "<ship:ShipmentResponse xmlns:ship=\"" + ShipNs + "\" xmlns:common=\"" + CommonNs + "\">" + Status()
                + "<ship:ShipmentResults><ship:ShipmentIdentificationNumber>" + SecurityElement.Escape(id)
                + "</ship:ShipmentIdentificationNumber>" + results + "</ship:ShipmentResults></ship:ShipmentResponse>";
        }

        string Void(XmlDocument doc)
        {
            // Only the shipment number is read here, so a request naming package TrackingNumber
            // elements alone is refused as unknown. The carrier's service also voids by package
            // tracking numbers.
            string id = Text(doc, "Envelope/Body/VoidShipmentRequest/VoidShipment/ShipmentIdentificationNumber");
            Shipment shipment;
            lock (Shipments)
            {
                if (id == null || !Shipments.TryGetValue(id, out shipment))
                    throw new Fault("9300", "No shipment " + id + " to void");
                if (shipment.Voided)
                    throw new Fault("9300", "Shipment " + id + " is already voided");
                shipment.Voided = true;
            }
            return "<void:VoidShipmentResponse xmlns:void=\"" + VoidNs + "\" xmlns:common=\"" + CommonNs + "\">" + Status()
                + "<void:SummaryResult><void:Status><common:Code>1</common:Code><common:Description>Voided</common:Description>"
                + "</void:Status></void:SummaryResult></void:VoidShipmentResponse>";
        }

        string Status()
        {
            return "<common:Response><common:ResponseStatus><common:Code>" + StatusCode + "</common:Code><common:Description>" + StatusDescription + "</common:Description>"
                + "</common:ResponseStatus></common:Response>";
        }

        static string Required(XmlNode node, string path, string what)
        {
            string value = Text(node, path);
            if (string.IsNullOrWhiteSpace(value))
                throw new Fault("9200", "Missing or invalid " + what);
            return value;
        }

        static string Path(string path)
        {
            return string.Join("/", path.Split('/').Select(name => "*[local-name()='" + name + "']"));
        }

        static XmlNode Find(XmlNode node, string path)
        {
            return node.SelectSingleNode(Path(path));
        }

        static string Text(XmlNode node, string path)
        {
            XmlNode found = Find(node, path);
            return found == null ? null : found.InnerText;
        }
    }
}
