// Stand-in for the PowerBuilder .NET runtime: the SOAP client behind a web service proxy object. Invoke sends
// the operation that its descriptor names as a SOAP 1.1 request to the endpoint and reads the answer back:
// the result, and the values of [in, out] arguments.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Sybase.PowerBuilder.PBNI
{
    /// <summary>A proxy class of a web service; its calls go through the proxy object it is handed.</summary>
    public interface IPBProxy { }
}

namespace Sybase.PowerBuilder.WebService.Proxy
{
    public class PBProxyObject : IDisposable
    {
        readonly string endpoint;
        public PBProxyObject(string endpoint) { this.endpoint = endpoint; }

        /// <summary>Calls the operation of the descriptor, "name([in] s:string a, [in, out] s:string b) return s:string
        /// nameResult@namespace@soapAction*operation*namespace", with args; fills ret and the ref arguments.</summary>
        public void Invoke(string descriptor, IPBValue[] args, Type[] argTypes, bool[] isRef, ref IPBValue ret, Type retType)
        {
            var m = Regex.Match(descriptor, @"^(\w+)\((.*)\)\s*(?:return\s+\S+\s+(\w+))?@([^@]*)@([^*]*)\*(\w+)\*(.*)$");
            if (!m.Success) throw new ArgumentException("not an operation descriptor: " + descriptor);
            var names = Regex.Matches(m.Groups[2].Value, @"\[[^\]]*\]\s*\S+\s+(\w+)").Cast<Match>().Select(p => p.Groups[1].Value).ToArray();
            XNamespace ns = m.Groups[7].Value;
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var op = new XElement(ns + m.Groups[6].Value,
                names.Select((n, i) => args[i] == null || args[i].Null ? null : new XElement(ns + n, Text(args[i]))));
            var request = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", op)));
            string answer;
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + m.Groups[5].Value + "\"";
                answer = client.UploadString(endpoint, request.ToString(SaveOptions.DisableFormatting));
            }
            var response = XDocument.Parse(answer).Descendants(ns + (m.Groups[6].Value + "Response")).Single();
            if (m.Groups[3].Success)
                ret = Value(response.Element(ns + m.Groups[3].Value), retType);
            for (int i = 0; i < names.Length; i++)
                if (isRef[i]) args[i] = Value(response.Element(ns + names[i]), argTypes[i]);
        }

        static string Text(IPBValue v) => v.Value is bool b ? (b ? "true" : "false") : PBAny.Text(v);

        static IPBValue Value(XElement e, Type t)
        {
            var a = new PBAny(e == null ? null : (object)new PBString(e.Value));
            if (t == typeof(PBBoolean)) return e == null ? PBBoolean.NullValue : new PBBoolean(e.Value == "true");
            if (t == typeof(PBLong)) return (PBLong)a;
            if (t == typeof(PBInt)) return (PBInt)a;
            return (PBString)a;
        }

        public void Dispose() { }
    }
}
