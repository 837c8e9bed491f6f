// Stand-in for the PowerBuilder .NET runtime: the web target's part (Sybase.PowerBuilder.Web): the
// ASP.NET application base and the system functions of a web target, which has no screen.
using System;
using System.Web;

namespace Sybase.PowerBuilder.Web
{
    /// <summary>The ASP.NET application class of a web target.</summary>
    public class WebGlobal : HttpApplication { }

    public static class PBSystemFunctions
    {
        /// <summary>A web target has no one to show a box to: the text goes to the trace and the first button is the answer.</summary>
        public static PBInt MessageBox(PBString title, PBString text, params object[] rest)
        {
            System.Diagnostics.Trace.WriteLine(title + ": " + text);
            return new PBInt(1);
        }
    }
}

namespace Sybase.PowerBuilder
{
    /// <summary>Receives the data that an Internet object fetches.</summary>
    public class PBInternetResult : PBNonVisualObject
    {
        public virtual PBInt InternetData(PBBlob data) => new PBInt(1);
    }
}

namespace Sybase.PowerBuilder.Web
{
    /// <summary>The Internet object: GetURL fetches a page over HTTP (through the configured proxy, if any)
    /// and hands its bytes to the result object. 1 on success, -1 when the request fails.</summary>
    public class PBInet : PBNonVisualObject
    {
        public PBInt GetURL(PBString url, PBInternetResult result)
        {
            try
            {
                using (var c = new System.Net.WebClient())
                    result.InternetData(new PBBlob(c.DownloadData(url.ToString())));
                return new PBInt(1);
            }
            catch (System.Net.WebException) { return new PBInt(-1); }
            catch (UriFormatException) { return new PBInt(-1); }
        }
    }
}
