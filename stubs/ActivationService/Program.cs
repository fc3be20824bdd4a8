// A plain stand-in for the carrier's sign-in service, which can't be had here. It answers the
// SOAP activation calls of the program's SimpleLogIn.ActivationClient at /Activation
// (WSGetPinActivation, WSStartActivation, WSGetOSSStatus, WSGetLineSipData) and the two subscriber
// lookups of WebServicesHandler (/rest/contact, /rest/sipuser). All state is in memory: a PIN is
// made for each phone and device and "mailed" by printing it on the console, the right PIN
// activates that phone's line, and the lookups search the activated lines.
// Start: dotnet ActivationService.dll [--urls http://127.0.0.1:8090]
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Xml.Linq;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:8090");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();

var pins = new ConcurrentDictionary<(string Phone, string Device), string>();
var lines = new ConcurrentDictionary<string, Line>();
XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
XNamespace acs = "http://acs.example/";

app.MapPost("/Activation", async (HttpRequest request) =>
{
    var call = (await XDocument.LoadAsync(request.Body, LoadOptions.None, default)).Root.Element(soap + "Body").Elements().First();
    string phone = (string)call.Element("phone") ?? "", device = (string)call.Element("deviceId") ?? "";
    bool wellFormed = phone.Length == 10 && phone.All(char.IsAsciiDigit);
    Line line;
    object[] answer;
    switch (call.Name.LocalName)
    {
        case "WSGetPinActivation" when wellFormed:
            string pin = RandomNumberGenerator.GetInt32(10000).ToString("D4"), mail = phone + "@correo.example";
            pins[(phone, device)] = pin;
            Console.WriteLine($"PIN {pin} for {phone} on device {device}, mailed to {mail}");
            answer = [1, "El PIN se envió a " + mail, new XElement("mail", mail)];
            break;
        case "WSStartActivation" when wellFormed:
            if (pins.TryGetValue((phone, device), out var expected) && expected == (string)call.Element("pin"))
            {
                pins.TryRemove((phone, device), out _);
                lines[phone] = new Line(phone, "sip" + phone, Convert.ToHexString(RandomNumberGenerator.GetBytes(8)),
                    request.Host.Host, Convert.ToHexString(RandomNumberGenerator.GetBytes(16)));
                Console.WriteLine($"Line {phone} activated as {lines[phone].SipUser}");
                answer = [0, "Activación iniciada"];
            }
            else
                answer = [1, "El PIN no es correcto"];
            break;
        case "WSGetOSSStatus" when wellFormed:
            answer = lines.ContainsKey(phone) ? [1, "Línea activa"] : [0, "Activación pendiente"];
            break;
        case "WSGetLineSipData" when wellFormed:
            answer = lines.TryGetValue(phone, out line)
                ? [0, "Datos de la línea", new XElement("sipUser", line.SipUser), new XElement("sipPassword", line.SipPassword),
                   new XElement("sipDomain", line.SipDomain), new XElement("prinelioKey", line.PrinelioKey), new XElement("phoneNbr", phone)]
                : [1, "La línea no está activada"];
            break;
        case "WSGetPinActivation" or "WSStartActivation" or "WSGetOSSStatus" or "WSGetLineSipData":
            answer = [2, "El número telefónico debe tener 10 dígitos"];
            break;
        default:
            return Soap(new XElement(soap + "Fault", new XElement("faultcode", "soap:Client"),
                new XElement("faultstring", "Operación desconocida: " + call.Name.LocalName)), 500);
    }
    return Soap(new XElement(acs + (call.Name.LocalName + "Response"), new XElement("return",
        new XElement("status", answer[0]), new XElement("statusDescription", answer[1]), answer.Skip(2))), 200);
});

// WebServicesHandler reads these replies as "value|key" strings.
app.MapPost("/rest/contact", (ContactQuery query) =>
    query.lines.Where(lines.ContainsKey).Select(phone => phone + "|" + lines[phone].SipUser));
app.MapPost("/rest/sipuser", (SipUserQuery query) =>
    lines.Values.Where(line => query.sipUsers.Contains(line.SipUser)).Select(line => line.SipUser + "|" + line.Phone));

app.Run();

IResult Soap(XElement body, int statusCode) =>
    Results.Content(new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
        new XAttribute(XNamespace.Xmlns + "ns2", acs), new XElement(soap + "Body", body))).ToString(SaveOptions.DisableFormatting),
        "text/xml; charset=utf-8", null, statusCode);

record Line(string Phone, string SipUser, string SipPassword, string SipDomain, string PrinelioKey);
record ContactQuery(string[] lines);
record SipUserQuery(string[] sipUsers);
