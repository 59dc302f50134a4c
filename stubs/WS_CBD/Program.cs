// Stand-in for the WS_CBD log web service that the program's SOAP client calls at
// http://localhost:2978/WS_CBD/WS_CBD.asmx. It answers saveCBDLog (SOAP 1.1, http://tempuri.org/):
// each call appends one line to the log file named by WS_CBD_LOG (default WS_CBD.log in the
// working folder), the time and the six fields tab-separated, and returns how many records the file
// now holds.
using System.Text.RegularExpressions;
using System.Xml.Linq;

string logFile = Environment.GetEnvironmentVariable("WS_CBD_LOG") ?? "WS_CBD.log";
string[] fields = { "inPlace", "inUsed_by", "inActivity", "inDetail", "inDepartment", "inPosition" };
XNamespace tempuri = "http://tempuri.org/";
object gate = new object();

WebApplication app = WebApplication.Create(args);
app.MapPost("/WS_CBD/WS_CBD.asmx", async (HttpRequest request) =>
{
    XDocument envelope = await XDocument.LoadAsync(request.Body, LoadOptions.None, CancellationToken.None);
    XElement call = envelope.Descendants(tempuri + "saveCBDLog").Single();
    IEnumerable<string> values = fields.Select(f => Regex.Replace((string)call.Element(tempuri + f) ?? "", @"[\t\r\n]", " "));
    int count;
    lock (gate)
    {
        File.AppendAllText(logFile, DateTime.Now.ToString("s") + "\t" + string.Join("\t", values) + "\n");
        count = File.ReadLines(logFile).Count();
    }
    return Results.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
        + "<saveCBDLogResponse xmlns=\"http://tempuri.org/\"><saveCBDLogResult>" + count
        + "</saveCBDLogResult></saveCBDLogResponse></soap:Body></soap:Envelope>", "text/xml; charset=utf-8");
});
app.Run("http://localhost:2978");
