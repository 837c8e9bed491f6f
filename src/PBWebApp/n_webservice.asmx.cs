using System;
using System.Web.Services;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

namespace PBWebApp
{
    /// <summary>
    /// The start: the SOAP web service n_webservice.asmx. Each web method runs the function of the same
    /// name on a real c__n_webservice, created by a session of the running application and destroyed
    /// after the call. The application is created once, through its constructor, in the first session.
    /// Calls run one at a time, since they share the application's transaction object.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class n_webservice : WebService
    {
        static readonly object gate = new object();

        public static T Run<T>(Func<c__n_webservice, T> call)
        {
            lock (gate)
                using (var session = new PBSession())
                {
                    c__webservice.InitSession();
                    if (c__webservice.GetCurrentApplication() == null)
                    {
                        var app = new c__webservice();
                        app.create();
                        app.open(new PBString(""));
                    }
                    var o = (c__n_webservice)session.CreateInstance(typeof(c__n_webservice));
                    try { return call(o); }
                    finally { session.DestroyObject(o); }
                }
        }

        static void Run(Action<c__n_webservice> call) => Run(o => { call(o); return 0; });

        // ---- web methods (one per web method of n_webservice, named as the operation)
        [WebMethod]
        public bool cryptbinarytostring(byte[] pbbinary, uint cbbinary, uint dwflags, ref string pszstring, ref uint pcchstring)
        {
            PBString _pszstring = pszstring;
            PBULong _pcchstring = pcchstring;
            var _r = Run(nvo => nvo.cryptbinarytostring(pbbinary, cbbinary, dwflags, ref _pszstring, ref _pcchstring).Value);
            pszstring = _pszstring.Value;
            pcchstring = (uint)_pcchstring;
            return _r;
        }
        [WebMethod]
        public bool cryptstringtobinary(string pszstring, uint cchstring, uint dwflags, ref byte[] pbbinary, ref uint pcbbinary, ref uint pdwskip, ref uint pdwflags)
        {
            PBBlob _pbbinary = pbbinary;
            PBULong _pcbbinary = pcbbinary;
            PBULong _pdwskip = pdwskip;
            PBULong _pdwflags = pdwflags;
            var _r = Run(nvo => nvo.cryptstringtobinary(pszstring, cchstring, dwflags, ref _pbbinary, ref _pcbbinary, ref _pdwskip, ref _pdwflags).Value);
            pbbinary = _pbbinary.Value;
            pcbbinary = (uint)_pcbbinary;
            pdwskip = (uint)_pdwskip;
            pdwflags = (uint)_pdwflags;
            return _r;
        }
        [WebMethod]
        public bool deletecargoinfo(string cno) => Run(nvo => nvo.deletecargoinfo(cno).Value);
        [WebMethod]
        public string gettoday() => Run(nvo => nvo.gettoday().Value);
        [WebMethod]
        public bool insertcargoinfo(string cname, string cnum) => Run(nvo => nvo.insertcargoinfo(cname, cnum).Value);
        [WebMethod]
        public bool inserttxjobworkstep(string d, string comp, string u, string s, string o, string stepid, string workerid) => Run(nvo => nvo.inserttxjobworkstep(d, comp, u, s, o, stepid, workerid).Value);
        [WebMethod]
        public string loadtmsorderdetail(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.loadtmsorderdetail(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string selectallcargoinfor() => Run(nvo => nvo.selectallcargoinfor().Value);
        [WebMethod]
        public string selectgarmenteventbyorderno(string d, string comp, string c, string s, string o, string page, string pagesize) => Run(nvo => nvo.selectgarmenteventbyorderno(d, comp, c, s, o, page, pagesize).Value);
        [WebMethod]
        public string selectsampleorderstatus(string d, string comp, string c, string s, string o, string page, string pagesize) => Run(nvo => nvo.selectsampleorderstatus(d, comp, c, s, o, page, pagesize).Value);
        [WebMethod]
        public bool sendemail(string sendto, string subject, string body) => Run(nvo => nvo.sendemail(sendto, subject, body).Value);
        [WebMethod]
        public string wf_data(string ls_data, int ls_col) => Run(nvo => nvo.wf_data(ls_data, ls_col).Value);
        [WebMethod]
        public string wf_replace_str(string mystring, string old_str, string new_str) => Run(nvo => nvo.wf_replace_str(mystring, old_str, new_str).Value);
        // ---- end of web methods
    }
}
