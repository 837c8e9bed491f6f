// Example: a caller of the service through the SOAP client proxy c__mywsn_webservicesoap. The endpoint is the
// setting ENDPOINT (App.config, or the environment variable of that name).
using System;
using System.Configuration;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WebService.Proxy;

static class Program
{
    static void Main()
    {
        string endpoint = Environment.GetEnvironmentVariable("ENDPOINT") ?? ConfigurationManager.AppSettings["ENDPOINT"];
        using (new PBSession())
        {
            var proxy = new c__mywsn_webservicesoap { ProxyObject = new PBProxyObject(endpoint) };
            Console.WriteLine("gettoday: " + proxy.gettoday());
            Console.WriteLine("wf_data: " + proxy.wf_data("<data><data_row><code>A1</code><name>Tea</name></data_row></data>", 2));
            Console.WriteLine("insertcargoinfo: " + proxy.insertcargoinfo("", "7"));
        }
    }
}
