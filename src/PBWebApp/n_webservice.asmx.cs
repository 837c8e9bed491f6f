/*
 * Turns each SOAP request into a call on c__n_webservice by passing a lambda to Run, which
 * forwards the request arguments in order and, for most operations, unwraps the PB result with
 * .Value so the SOAP layer returns a plain string, bool, byte array or short. Operations with ref
 * parameters copy them into PB wrapper locals before Run and copy them back after it, because a
 * lambda cannot use a ref parameter. The add_json operations first build a DataStore from the XML
 * text they receive, inside the open session. Operations with no result go through the Action
 * overload of Run.
 */
using System;
using System.Web.Services;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;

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
        /// <summary>
        /// Static, so one lock object is shared by every instance of the service class in the
        /// process. Run holds it for the whole request, so one slow operation makes every other
        /// operation wait until it returns.
        /// </summary>
        static readonly object gate = new object();

        /// <summary>
        /// Holding the lock, it opens a PBSession, initializes it, builds the application object if
        /// none exists, creates the target instance, invokes call and destroys the instance in
        /// finally. The return sits inside try, so the result of call is computed before
        /// DestroyObject runs. The web methods therefore unwrap .Value inside their lambdas and
        /// hand Run a plain value. If call throws, the instance is still destroyed and the
        /// exception then reaches the SOAP layer.
        /// </summary>
        public static T Run<T>(Func<c__n_webservice, T> call)
        {
            // The lock is taken before the session opens and released only after the using block
            // disposes it, so through this method a second session never starts while another is
            // open.
            lock (gate)
                using (var session = new PBSession())
                {
                    // Runs on every request, not only the first, and always before the application
                    // lookup, so that lookup runs in a session that is already initialized.
                    c__webservice.InitSession();
                    // Trace: on the first request the lookup returns null and the three statements
                    // below build the application; later requests find it and go straight to
                    // creating the instance.
                    if (c__webservice.GetCurrentApplication() == null)
                    {
                        // The order is fixed: construction, then create(), then open() with an
                        // empty PBString. If create or open throws, the exception leaves Run
                        // before any instance exists, and the next request runs this same lookup
                        // again.
                        var app = new c__webservice();
                        app.create();
                        app.open(new PBString(""));
                    }
                    // A new instance is made for each request, so instance variables set by one
                    // operation are gone by the next. The cast throws if the session returns an
                    // object of another type.
                    var o = (c__n_webservice)session.CreateInstance(typeof(c__n_webservice));
                    // finally runs whether call returns or throws, so the instance never outlives
                    // the request; the using block then disposes the session.
                    try { return call(o); }
                    finally { session.DestroyObject(o); }
                }
        }

        /// <summary>
        /// Adapts an action to Run&lt;T&gt; by returning a dummy 0, so T becomes int and that value
        /// is dropped. The five void web methods resolve to this overload because their lambdas
        /// return nothing. Unlike Run&lt;T&gt;, it is private.
        /// </summary>
        static void Run(Action<c__n_webservice> call) => Run(o => { call(o); return 0; });

        /// <summary>A DataStore parameter comes as DataWindow XML: a DataStore of the session holding those rows.</summary>
        static PBDataStore DataStore(string xml)
        {
            // Takes the current session instead of receiving one, so it only works while Run has a
            // session open. The add_json operations call it inside their lambdas, where that
            // holds.
            var ds = (PBDataStore)PBSessionBase.GetCurrentSession().CreateInstance(typeof(PBDataStore));
            // Loads the rows given by the DataWindow XML text into the new DataStore before it is
            // handed to the target function.
            ds.ImportString(xml);
            return ds;
        }

        // ---- web methods (one per web method of n_webservice, named as the operation)
        [WebMethod]
        public string add_jsonbigdata(string as_ds) => Run(nvo => nvo.add_jsonbigdata(DataStore(as_ds)).Value);
        /// <summary>
        /// Follows the same path as add_jsonbigdata: the XML text becomes a DataStore inside the
        /// session, and the function's PB string result is unwrapped.
        /// </summary>
        [WebMethod]
        public string add_jsonbigdata_old(string as_ds) => Run(nvo => nvo.add_jsonbigdata_old(DataStore(as_ds)).Value);
        /// <summary>
        /// The XML text is the only input; the function receives the DataStore built from it, not
        /// the text.
        /// </summary>
        [WebMethod]
        public string add_jsondata(string as_ds) => Run(nvo => nvo.add_jsondata(DataStore(as_ds)).Value);
        /// <summary>
        /// All ten arguments are strings passed by position, so swapping two of them in either
        /// signature still compiles but sends values to the wrong parameters. The bool result is
        /// the Value of the PB boolean.
        /// </summary>
        [WebMethod]
        public bool assignordertologisticcompany(string d, string comp, string u, string orderno, string genid, string vendor, string car, string remark, string state, string mode) => Run(nvo => nvo.assignordertologisticcompany(d, comp, u, orderno, genid, vendor, car, remark, state, mode).Value);
        /// <summary>
        /// The five strings pass through in order without checks here; the function's PB string is
        /// returned as its Value.
        /// </summary>
        [WebMethod]
        public string capturebarcode(string d, string c, string u, string dnno, string barcode) => Run(nvo => nvo.capturebarcode(d, c, u, dnno, barcode).Value);
        /// <summary>
        /// Both npwd and cpwd are forwarded as sent; nothing in this wrapper compares them.
        /// </summary>
        [WebMethod]
        public string changepwd(string d, string comp, string u, string p, string npwd, string cpwd) => Run(nvo => nvo.changepwd(d, comp, u, p, npwd, cpwd).Value);
        /// <summary>
        /// The bool reply is the unwrapped Value of the PB boolean the function returns.
        /// </summary>
        [WebMethod]
        public bool checkduplicateuser(string d, string comp, string u, string userid) => Run(nvo => nvo.checkduplicateuser(d, comp, u, userid).Value);
        /// <summary>
        /// It takes a single argument but still opens a full session and a new instance, like every
        /// operation here.
        /// </summary>
        [WebMethod]
        public string checktimezonepopup(string d) => Run(nvo => nvo.checktimezonepopup(d).Value);
        /// <summary>
        /// imei is the last of three strings, passed straight through.
        /// </summary>
        [WebMethod]
        public bool checktodayqrcode(string d, string c, string imei) => Run(nvo => nvo.checktodayqrcode(d, c, imei).Value);
        /// <summary>
        /// C# does not allow a ref parameter inside a lambda, so the two ref values are copied into
        /// PB wrapper locals. The lambda captures those locals and passes them by ref.
        /// </summary>
        [WebMethod]
        public bool cryptbinarytostring(byte[] pbbinary, uint cbbinary, uint dwflags, ref string pszstring, ref uint pcchstring)
        {
            // The string is converted implicitly to PBString, and the incoming value becomes the
            // starting value the function sees.
            PBString _pszstring = pszstring;
            PBULong _pcchstring = pcchstring;
            // The lambda captures the locals as variables, not as copies, so whatever the function
            // writes through ref is still there after Run returns.
            var _r = Run(nvo => nvo.cryptbinarytostring(pbbinary, cbbinary, dwflags, ref _pszstring, ref _pcchstring).Value);
            // The copy-back runs after Run has released the session and the lock. If Run throws,
            // these lines are skipped and the caller's ref values come back as they were sent.
            pszstring = _pszstring.Value;
            // An explicit cast turns the PBULong back into a uint for the SOAP reply.
            pcchstring = (uint)_pcchstring;
            return _r;
        }
        /// <summary>
        /// Uses the same staging pattern with four ref values: the byte array goes through a PBBlob
        /// and the three counters through PBULong locals.
        /// </summary>
        [WebMethod]
        public bool cryptstringtobinary(string pszstring, uint cchstring, uint dwflags, ref byte[] pbbinary, ref uint pcbbinary, ref uint pdwskip, ref uint pdwflags)
        {
            // The caller's byte array is converted to PBBlob, so the function starts from the
            // bytes the caller sent.
            PBBlob _pbbinary = pbbinary;
            PBULong _pcbbinary = pcbbinary;
            PBULong _pdwskip = pdwskip;
            PBULong _pdwflags = pdwflags;
            // The input string and the two uint values pass straight through; only the four ref
            // values go through the staged locals.
            var _r = Run(nvo => nvo.cryptstringtobinary(pszstring, cchstring, dwflags, ref _pbbinary, ref _pcbbinary, ref _pdwskip, ref _pdwflags).Value);
            // Each of the four values is copied back on its own after Run returns; an exception in
            // Run leaves all four as the caller sent them.
            pbbinary = _pbbinary.Value;
            pcbbinary = (uint)_pcbbinary;
            pdwskip = (uint)_pdwskip;
            pdwflags = (uint)_pdwflags;
            return _r;
        }
        [WebMethod]
        public string customerlistbysales(string d, string comp, string sales, string search, string page, string pagesize) => Run(nvo => nvo.customerlistbysales(d, comp, sales, search, page, pagesize).Value);
        [WebMethod]
        public bool deleteCargoInfo(string cno) => Run(nvo => nvo.deletecargoinfo(cno).Value);
        [WebMethod]
        public bool deletependingorder(string d, string comp, string sales, string orderno) => Run(nvo => nvo.deletependingorder(d, comp, sales, orderno).Value);
        [WebMethod]
        public string emscapturecollect(string d, string c, string u, string b, string df_ref_no, string df_nocollectflag) => Run(nvo => nvo.emscapturecollect(d, c, u, b, df_ref_no, df_nocollectflag).Value);
        [WebMethod]
        public string emscapturecollectin(string d, string c, string u, string b, string g, string f) => Run(nvo => nvo.emscapturecollectin(d, c, u, b, g, f).Value);
        [WebMethod]
        public string emscapturedelivery(string d, string c, string u, string b, string g, string f) => Run(nvo => nvo.emscapturedelivery(d, c, u, b, g, f).Value);
        [WebMethod]
        public string emscapturedeliveryerror(string d, string c, string u, string b, string g, string f, string errorcode) => Run(nvo => nvo.emscapturedeliveryerror(d, c, u, b, g, f, errorcode).Value);
        [WebMethod]
        public string emscapturedeliveryout(string as_db, string as_comp_code, string as_userid, string as_agentorderno, string as_emsordernolist, string as_complete) => Run(nvo => nvo.emscapturedeliveryout(as_db, as_comp_code, as_userid, as_agentorderno, as_emsordernolist, as_complete).Value);
        /// <summary>
        /// Three inputs and four ref strings. The four ref strings are staged in PBString locals so
        /// the function can write to them and the writes reach the SOAP reply.
        /// </summary>
        [WebMethod]
        public bool f_getcusinf(string d, string as_comp, string as_cuscode, ref string as_sales, ref string as_dept, ref string as_ccy, ref string as_cusname)
        {
            PBString _as_sales = as_sales;
            PBString _as_dept = as_dept;
            PBString _as_ccy = as_ccy;
            PBString _as_cusname = as_cusname;
            // The locals are passed by ref, so values written by f_getcusinf land in them and are
            // copied back to the response parameters below.
            var _r = Run(nvo => nvo.f_getcusinf(d, as_comp, as_cuscode, ref _as_sales, ref _as_dept, ref _as_ccy, ref _as_cusname).Value);
            as_sales = _as_sales.Value;
            as_dept = _as_dept.Value;
            as_ccy = _as_ccy.Value;
            as_cusname = _as_cusname.Value;
            // The bool from the function is returned after all four strings have been copied back.
            return _r;
        }
        /// <summary>
        /// lang and no are passed as text along with the rest; this wrapper neither parses nor
        /// checks them.
        /// </summary>
        [WebMethod]
        public string f_tracking_express(string d, string c, string u, string agent, string lang, string no) => Run(nvo => nvo.f_tracking_express(d, c, u, agent, lang, no).Value);
        [WebMethod]
        public bool forgetpwd(string d, string comp, string e) => Run(nvo => nvo.forgetpwd(d, comp, e).Value);
        /// <summary>
        /// server and imei are plain strings handed to the function unchanged.
        /// </summary>
        [WebMethod]
        public string getappuserinfo(string d, string server, string imei) => Run(nvo => nvo.getappuserinfo(d, server, imei).Value);
        /// <summary>
        /// d_dt is passed as a DateTime as is, while wf_get_udf wraps its date in a PBDate; the
        /// target's parameter type decides which conversion applies.
        /// </summary>
        [WebMethod]
        public string getautono(string d, string c, string as_key, DateTime d_dt) => Run(nvo => nvo.getautono(d, c, as_key, d_dt).Value);
        [WebMethod]
        public string getglobalenvir(string d, string comp, string u, string p) => Run(nvo => nvo.getglobalenvir(d, comp, u, p).Value);
        [WebMethod]
        public string getloginuserinfo(string d, string comp, string u, string p) => Run(nvo => nvo.getloginuserinfo(d, comp, u, p).Value);
        /// <summary>
        /// num arrives as a string and is not parsed here, so a non-numeric value reaches the
        /// function unchanged.
        /// </summary>
        [WebMethod]
        public string getrelativedate(string dd, string num) => Run(nvo => nvo.getrelativedate(dd, num).Value);
        /// <summary>
        /// It takes no arguments, yet it still takes the lock, opens a session and, on the very
        /// first request, builds the application. The example client calls it first and prints the
        /// string.
        /// </summary>
        [WebMethod]
        public string gettoday() => Run(nvo => nvo.gettoday().Value);
        [WebMethod]
        public string history(string d, string comp, string u, string s, string e) => Run(nvo => nvo.history(d, comp, u, s, e).Value);
        /// <summary>
        /// Eight strings in a fixed order; mac and version are not checked here.
        /// </summary>
        [WebMethod]
        public bool insertapphistory(string d, string comp, string u, string mac, string version, string link, string mobile, string remark) => Run(nvo => nvo.insertapphistory(d, comp, u, mac, version, link, mobile, remark).Value);
        [WebMethod]
        public bool insertcallcard(string d, string comp, string u, string c, string description, string remark) => Run(nvo => nvo.insertcallcard(d, comp, u, c, description, remark).Value);
        /// <summary>
        /// As with deleteCargoInfo, the operation name's capitalization differs from the lowercase
        /// target; the SOAP operation takes its name from this C# method. The example client calls
        /// it with two strings.
        /// </summary>
        [WebMethod]
        public bool insertCargoInfo(string cname, string cnum) => Run(nvo => nvo.insertcargoinfo(cname, cnum).Value);
        /// <summary>
        /// Thirteen strings in a fixed order; amount and discount stay text, with no numeric check
        /// here.
        /// </summary>
        [WebMethod]
        public bool insertinvoice(string d, string comp, string u, string code, string createby, string amount, string discount, string deliverydate, string delivery, string remark, string cc, string orderno, string str) => Run(nvo => nvo.insertinvoice(d, comp, u, code, createby, amount, discount, deliverydate, delivery, remark, cc, orderno, str).Value);
        /// <summary>
        /// Takes the same thirteen strings in the same order as insertinvoice and calls a different
        /// target function.
        /// </summary>
        [WebMethod]
        public bool insertinvoicecolorsize(string d, string comp, string u, string code, string createby, string amount, string discount, string deliverydate, string delivery, string remark, string cc, string orderno, string str) => Run(nvo => nvo.insertinvoicecolorsize(d, comp, u, code, createby, amount, discount, deliverydate, delivery, remark, cc, orderno, str).Value);
        [WebMethod]
        public bool insertlogistic(string d, string comp, string u, string drivername, string orderno, string remark) => Run(nvo => nvo.insertlogistic(d, comp, u, drivername, orderno, remark).Value);
        /// <summary>
        /// Thirty string parameters are passed by position. Because they are all strings,
        /// reordering either list still compiles but misroutes fields, such as the cus* address
        /// values into the cusdel* slots.
        /// </summary>
        [WebMethod]
        public bool insertlogisticorder(string d, string comp, string u, string code, string createby, string cuscontact, string custel, string cuscountry, string cusdistrict, string cuslocation, string cusaddr1, string cusdelcontact, string cusdeltel, string cusdelcountry, string cusdeldistrict, string cusdellocation, string cusdeladdr1, string deliverydate, string deliverytimeperiod, string paymentmethod, string collectmethod, string refno, string pickstockmethod, string deliveryagency, string deliveryno, string remark, string cc, string orderno, string str, string mode) => Run(nvo => nvo.insertlogisticorder(d, comp, u, code, createby, cuscontact, custel, cuscountry, cusdistrict, cuslocation, cusaddr1, cusdelcontact, cusdeltel, cusdelcountry, cusdeldistrict, cusdellocation, cusdeladdr1, deliverydate, deliverytimeperiod, paymentmethod, collectmethod, refno, pickstockmethod, deliveryagency, deliveryno, remark, cc, orderno, str, mode).Value);
        [WebMethod]
        public bool insertregister(string d, string comp, string u, string userid, string password, string fullname, string mobile, string email) => Run(nvo => nvo.insertregister(d, comp, u, userid, password, fullname, mobile, email).Value);
        /// <summary>
        /// stepid and workerid come after the order value and are forwarded as text.
        /// </summary>
        [WebMethod]
        public bool inserttxjobworkstep(string d, string comp, string u, string s, string o, string stepid, string workerid) => Run(nvo => nvo.inserttxjobworkstep(d, comp, u, s, o, stepid, workerid).Value);
        [WebMethod]
        public bool isenableproductcolorsize(string d, string comp, string u, string p) => Run(nvo => nvo.isenableproductcolorsize(d, comp, u, p).Value);
        [WebMethod]
        public bool islogistic(string d, string comp, string u, string p) => Run(nvo => nvo.islogistic(d, comp, u, p).Value);
        [WebMethod]
        public bool issales(string d, string comp, string u, string p) => Run(nvo => nvo.issales(d, comp, u, p).Value);
        /// <summary>
        /// Six strings; bc is the last one forwarded.
        /// </summary>
        [WebMethod]
        public string json_barcode_capture(string d, string comp, string u, string p, string nos, string bc) => Run(nvo => nvo.json_barcode_capture(d, comp, u, p, nos, bc).Value);
        /// <summary>
        /// The same as json_barcode_capture with qty added after bc, still as a string.
        /// </summary>
        [WebMethod]
        public string json_barcode_qty_capture(string d, string comp, string u, string p, string nos, string bc, string qty) => Run(nvo => nvo.json_barcode_qty_capture(d, comp, u, p, nos, bc, qty).Value);
        [WebMethod]
        public string json_dn_capture(string d, string comp, string u, string p, string nos) => Run(nvo => nvo.json_dn_capture(d, comp, u, p, nos).Value);
        [WebMethod]
        public string json_get_dn_barcode(string d, string comp, string u, string p, string nos) => Run(nvo => nvo.json_get_dn_barcode(d, comp, u, p, nos).Value);
        /// <summary>
        /// The reply is the function's string result, unwrapped through Value.
        /// </summary>
        [WebMethod]
        public string json_getinfo(string d, string comp, string u, string p) => Run(nvo => nvo.json_getinfo(d, comp, u, p).Value);
        [WebMethod]
        public string json_getloginuserinfo(string d, string comp, string u, string p) => Run(nvo => nvo.json_getloginuserinfo(d, comp, u, p).Value);
        [WebMethod]
        public string json_getnooforder(string d, string comp, string u, string df, string dt) => Run(nvo => nvo.json_getnooforder(d, comp, u, df, dt).Value);
        [WebMethod]
        public string json_getorderinfo(string d, string comp, string u, string o) => Run(nvo => nvo.json_getorderinfo(d, comp, u, o).Value);
        /// <summary>
        /// df and dt are date bounds passed as strings; no date parsing happens in this wrapper.
        /// </summary>
        [WebMethod]
        public string json_getpackingcustomer(string d, string comp, string u, string df, string dt, string dept, string dtype) => Run(nvo => nvo.json_getpackingcustomer(d, comp, u, df, dt, dept, dtype).Value);
        /// <summary>
        /// The same as json_getpackingcustomer without the dept parameter, so one fewer argument is
        /// forwarded.
        /// </summary>
        [WebMethod]
        public string json_getpackingcustomer2(string d, string comp, string u, string df, string dt, string dtype) => Run(nvo => nvo.json_getpackingcustomer2(d, comp, u, df, dt, dtype).Value);
        [WebMethod]
        public string json_getpackingcustomernotdone(string d, string comp, string u, string df, string dt, string dept, string dtype) => Run(nvo => nvo.json_getpackingcustomernotdone(d, comp, u, df, dt, dept, dtype).Value);
        [WebMethod]
        public string json_getpackingdept(string d, string comp, string u, string dtype) => Run(nvo => nvo.json_getpackingdept(d, comp, u, dtype).Value);
        [WebMethod]
        public string json_getpackinglist(string d, string comp, string u, string df, string dt, string cus, string ptype, string dtype) => Run(nvo => nvo.json_getpackinglist(d, comp, u, df, dt, cus, ptype, dtype).Value);
        /// <summary>
        /// Shares the first six parameters with json_getpackinglist but takes dept where that one
        /// takes ptype.
        /// </summary>
        [WebMethod]
        public string json_getpackinglist2(string d, string comp, string u, string df, string dt, string cus, string dept, string dtype) => Run(nvo => nvo.json_getpackinglist2(d, comp, u, df, dt, cus, dept, dtype).Value);
        /// <summary>
        /// Has the same eight parameters in the same order as json_getpackinglist.
        /// </summary>
        [WebMethod]
        public string json_getpackinglistrowcount(string d, string comp, string u, string df, string dt, string cus, string ptype, string dtype) => Run(nvo => nvo.json_getpackinglistrowcount(d, comp, u, df, dt, cus, ptype, dtype).Value);
        [WebMethod]
        public string json_getpackingtotal(string d, string comp, string u, string df, string dt, string dept, string dtype) => Run(nvo => nvo.json_getpackingtotal(d, comp, u, df, dt, dept, dtype).Value);
        [WebMethod]
        public string json_getpacktotalpcs(string d, string comp, string u, string df, string dt, string cus, string dept, string dtype) => Run(nvo => nvo.json_getpacktotalpcs(d, comp, u, df, dt, cus, dept, dtype).Value);
        [WebMethod]
        public string json_getrejectreason(string d, string comp, string u, string p) => Run(nvo => nvo.json_getrejectreason(d, comp, u, p).Value);
        /// <summary>
        /// Ten strings; statef and statet are passed as text, with no range check here.
        /// </summary>
        [WebMethod]
        public string json_gettemperature(string d, string comp, string u, string df, string dt, string t, string statef, string statet, string dtype, string ampm) => Run(nvo => nvo.json_gettemperature(d, comp, u, df, dt, t, statef, statet, dtype, ampm).Value);
        [WebMethod]
        public string json_getwebexcel(string d, string comp, string u, string df, string dt, string dtype) => Run(nvo => nvo.json_getwebexcel(d, comp, u, df, dt, dtype).Value);
        /// <summary>
        /// Has the same ten parameters in the same order as json_gettemperature and calls a
        /// different target.
        /// </summary>
        [WebMethod]
        public string json_getweborder(string d, string comp, string u, string df, string dt, string t, string statef, string statet, string dtype, string ampm) => Run(nvo => nvo.json_getweborder(d, comp, u, df, dt, t, statef, statet, dtype, ampm).Value);
        [WebMethod]
        public string json_releasepackorder(string d, string comp, string u, string df, string dt, string dtype) => Run(nvo => nvo.json_releasepackorder(d, comp, u, df, dt, dtype).Value);
        [WebMethod]
        public string json_resetorderstatus(string d, string comp, string u, string o, string s, string r) => Run(nvo => nvo.json_resetorderstatus(d, comp, u, o, s, r).Value);
        [WebMethod]
        public string json_rpt_productsummary(string d, string comp, string u, string df, string dt, string cus, string dtype) => Run(nvo => nvo.json_rpt_productsummary(d, comp, u, df, dt, cus, dtype).Value);
        /// <summary>
        /// Eight strings, the same list as json_setbatchorderstatus.
        /// </summary>
        [WebMethod]
        public string json_setbatchorderdone(string d, string comp, string u, string o, string s, string r, string v, string t) => Run(nvo => nvo.json_setbatchorderdone(d, comp, u, o, s, r, v, t).Value);
        [WebMethod]
        public string json_setbatchorderstatus(string d, string comp, string u, string o, string s, string r, string v, string t) => Run(nvo => nvo.json_setbatchorderstatus(d, comp, u, o, s, r, v, t).Value);
        [WebMethod]
        public string json_setorderstatus(string d, string comp, string u, string o, string s, string r) => Run(nvo => nvo.json_setorderstatus(d, comp, u, o, s, r).Value);
        [WebMethod]
        public string json_slhk_delivery_api(string d, string comp, string cus, string dnno, string ddate, string dstatus, string userby) => Run(nvo => nvo.json_slhk_delivery_api(d, comp, cus, dnno, ddate, dstatus, userby).Value);
        [WebMethod]
        public string json_slhk_pickup_api(string d, string comp, string cus, string dnno, string timeperiod, string userby) => Run(nvo => nvo.json_slhk_pickup_api(d, comp, cus, dnno, timeperiod, userby).Value);
        /// <summary>
        /// A single string goes to the function, and its string result comes back.
        /// </summary>
        [WebMethod]
        public string json_test(string jstr) => Run(nvo => nvo.json_test(jstr).Value);
        [WebMethod]
        public string json_tms_driverexpense(string as_datasource, string as_comp_code, string as_driver, string as_datefrom, string as_dateto, string as_datatype) => Run(nvo => nvo.json_tms_driverexpense(as_datasource, as_comp_code, as_driver, as_datefrom, as_dateto, as_datatype).Value);
        [WebMethod]
        public string json_tms_orderdetails(string d, string comp, string u, string o, string dtype) => Run(nvo => nvo.json_tms_orderdetails(d, comp, u, o, dtype).Value);
        [WebMethod]
        public string json_tms_orderlist(string d, string comp, string u, string df, string dt, string statef, string statet, string dtype) => Run(nvo => nvo.json_tms_orderlist(d, comp, u, df, dt, statef, statet, dtype).Value);
        /// <summary>
        /// Fourteen strings, including two colname and colvalue pairs passed as given; this wrapper
        /// does not check the column names.
        /// </summary>
        [WebMethod]
        public string json_update_packinglist(string d, string comp, string u, string df, string dt, string cus, string dept, string totalpcs, string genid, string colname, string colvalue, string colname2, string colvalue2, string dtype) => Run(nvo => nvo.json_update_packinglist(d, comp, u, df, dt, cus, dept, totalpcs, genid, colname, colvalue, colname2, colvalue2, dtype).Value);
        [WebMethod]
        public string json_update_totalpcs(string d, string comp, string u, string df, string dt, string cus, string dept, string totalpcs, string dtype) => Run(nvo => nvo.json_update_totalpcs(d, comp, u, df, dt, cus, dept, totalpcs, dtype).Value);
        /// <summary>
        /// The upload content arrives as one string, fileupload.
        /// </summary>
        [WebMethod]
        public string json_upload(string fileupload) => Run(nvo => nvo.json_upload(fileupload).Value);
        /// <summary>
        /// Four strings; filesize stays text, and file is carried as a string rather than bytes.
        /// </summary>
        [WebMethod]
        public string json_upload2(string filename, string filesize, string filetype, string file) => Run(nvo => nvo.json_upload2(filename, filesize, filetype, file).Value);
        /// <summary>
        /// Here file is a byte array, which the SOAP serializer carries as base64 text, and it is
        /// passed to the function as is.
        /// </summary>
        [WebMethod]
        public string json_upload3(string filename, string filesize, string filetype, byte[] file) => Run(nvo => nvo.json_upload3(filename, filesize, filetype, file).Value);
        /// <summary>
        /// The whole payload is in jstr, and the reply is only a bool.
        /// </summary>
        [WebMethod]
        public bool json_webexceljson(string d, string comp, string u, string jstr) => Run(nvo => nvo.json_webexceljson(d, comp, u, jstr).Value);
        /// <summary>
        /// Ten strings, all forwarded in order; smscode is not checked here.
        /// </summary>
        [WebMethod]
        public bool linkagesms(string d, string comp, string firstname, string lastname, string mobile, string othermobile, string email, string smscode, string hvdbscreditcard, string hvdbsbankacc) => Run(nvo => nvo.linkagesms(d, comp, firstname, lastname, mobile, othermobile, email, smscode, hvdbscreditcard, hvdbsbankacc).Value);
        [WebMethod]
        public string loadcallcardheader(string d, string comp, string u, string c, string search, string page, string pagesize) => Run(nvo => nvo.loadcallcardheader(d, comp, u, c, search, page, pagesize).Value);
        [WebMethod]
        public string loadcommentsdetail(string d, string comp, string gid) => Run(nvo => nvo.loadcommentsdetail(d, comp, gid).Value);
        [WebMethod]
        public string loadcommentsheader(string d, string comp, string page, string pagesize) => Run(nvo => nvo.loadcommentsheader(d, comp, page, pagesize).Value);
        /// <summary>
        /// Thirteen strings ending in search, page and pagesize, forwarded without parsing.
        /// </summary>
        [WebMethod]
        public string loadlogisticorderbypage(string d, string comp, string u, string cus, string vendor, string car, string deliverylocation, string day, string state, string mode, string search, string page, string pagesize) => Run(nvo => nvo.loadlogisticorderbypage(d, comp, u, cus, vendor, car, deliverylocation, day, state, mode, search, page, pagesize).Value);
        [WebMethod]
        public string loadorderdetailbyorderno(string d, string comp, string code, string page, string pagesize, string lang) => Run(nvo => nvo.loadorderdetailbyorderno(d, comp, code, page, pagesize, lang).Value);
        [WebMethod]
        public string loadpublicaddressbook(string d, string comp, string u, string cus, string search, string page, string pagesize, string lang) => Run(nvo => nvo.loadpublicaddressbook(d, comp, u, cus, search, page, pagesize, lang).Value);
        [WebMethod]
        public string loadtmsorderdetail(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.loadtmsorderdetail(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string loadtmsorderdetail2(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.loadtmsorderdetail2(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string logisticagentchartnooforders(string d, string comp, string u, string datefrom, string dateto) => Run(nvo => nvo.logisticagentchartnooforders(d, comp, u, datefrom, dateto).Value);
        /// <summary>
        /// lang is forwarded as the third argument.
        /// </summary>
        [WebMethod]
        public string logisticagentdriverinfo(string d, string comp, string lang) => Run(nvo => nvo.logisticagentdriverinfo(d, comp, lang).Value);
        [WebMethod]
        public string logisticagenthistory(string d, string comp, string sales, string sono, string search, string page, string pagesize) => Run(nvo => nvo.logisticagenthistory(d, comp, sales, sono, search, page, pagesize).Value);
        [WebMethod]
        public string logisticagenthome(string d, string comp, string sales, string search, string page, string pagesize) => Run(nvo => nvo.logisticagenthome(d, comp, sales, search, page, pagesize).Value);
        [WebMethod]
        public string logisticagentpodphoto(string d, string comp, string sono) => Run(nvo => nvo.logisticagentpodphoto(d, comp, sono).Value);
        [WebMethod]
        public string logisticai(string d, string comp, string u, string lat, string lng) => Run(nvo => nvo.logisticai(d, comp, u, lat, lng).Value);
        [WebMethod]
        public string logisticloadorderpic(string d, string comp, string u, string orderno, string dept, string page, string pagesize, string s, string search) => Run(nvo => nvo.logisticloadorderpic(d, comp, u, orderno, dept, page, pagesize, s, search).Value);
        /// <summary>
        /// Fifteen strings, including quantities and coordinates as text. Their order must match
        /// the target function exactly, because the compiler cannot catch swapped strings.
        /// </summary>
        [WebMethod]
        public bool logisticmarkfirstpickstatus(string d, string comp, string u, string sono, string s, string remark, string action, string qty1, string qty2, string currentqty1, string currentqty2, string lat, string lng, string addrname, string imei) => Run(nvo => nvo.logisticmarkfirstpickstatus(d, comp, u, sono, s, remark, action, qty1, qty2, currentqty1, currentqty2, lat, lng, addrname, imei).Value);
        /// <summary>
        /// lat and lng are strings here; they are not converted to numbers before the call.
        /// </summary>
        [WebMethod]
        public bool logisticmarkgps(string d, string comp, string u, string sono, string s, string remark, string action, string lat, string lng, string addrname, string imei) => Run(nvo => nvo.logisticmarkgps(d, comp, u, sono, s, remark, action, lat, lng, addrname, imei).Value);
        [WebMethod]
        public bool logisticmarkstatus(string d, string comp, string u, string sono, string s, string remark, string action, string qty1, string qty2) => Run(nvo => nvo.logisticmarkstatus(d, comp, u, sono, s, remark, action, qty1, qty2).Value);
        /// <summary>
        /// The same as logisticmarkstatus plus todriver at the end.
        /// </summary>
        [WebMethod]
        public bool logisticmarkstatustodriver(string d, string comp, string u, string sono, string s, string remark, string action, string qty1, string qty2, string todriver) => Run(nvo => nvo.logisticmarkstatustodriver(d, comp, u, sono, s, remark, action, qty1, qty2, todriver).Value);
        /// <summary>
        /// row is a string and is forwarded without parsing.
        /// </summary>
        [WebMethod]
        public string logisticnextorder(string d, string comp, string u, string s, string row) => Run(nvo => nvo.logisticnextorder(d, comp, u, s, row).Value);
        [WebMethod]
        public string logisticorder(string d, string comp, string u, string dept, string page, string pagesize, string s, string search) => Run(nvo => nvo.logisticorder(d, comp, u, dept, page, pagesize, s, search).Value);
        [WebMethod]
        public string logisticordersummary(string d, string comp, string u, string dept, string page, string pagesize, string s, string search) => Run(nvo => nvo.logisticordersummary(d, comp, u, dept, page, pagesize, s, search).Value);
        [WebMethod]
        public string logisticselectglobalenvir(string d, string comp, string u, string p) => Run(nvo => nvo.logisticselectglobalenvir(d, comp, u, p).Value);
        [WebMethod]
        public string logisticsingleorder(string d, string comp, string u, string dept, string page, string pagesize, string s, string sono, string search) => Run(nvo => nvo.logisticsingleorder(d, comp, u, dept, page, pagesize, s, sono, search).Value);
        /// <summary>
        /// driver is the last of seven strings passed through.
        /// </summary>
        [WebMethod]
        public bool logisticsnatchorder(string d, string comp, string u, string sono, string s, string remark, string driver) => Run(nvo => nvo.logisticsnatchorder(d, comp, u, sono, s, remark, driver).Value);
        [WebMethod]
        public bool logistictakepic(string d, string comp, string u, string emp, string picstr, string orderno) => Run(nvo => nvo.logistictakepic(d, comp, u, emp, picstr, orderno).Value);
        [WebMethod]
        public bool logistictransfer(string d, string comp, string u, string orderno, string transferto) => Run(nvo => nvo.logistictransfer(d, comp, u, orderno, transferto).Value);
        /// <summary>
        /// The result is void, so this goes through the Action overload; Run's dummy 0 is dropped
        /// and the caller gets an empty reply.
        /// </summary>
        [WebMethod]
        public void logisticupdatelatlng(string d, string comp, string u, string cus, string lat, string lng) => Run(nvo => nvo.logisticupdatelatlng(d, comp, u, cus, lat, lng));
        [WebMethod]
        public bool logisticuploadfee(string d, string comp, string u, string sono, string s, string remark, string parking, string tunnel, string other) => Run(nvo => nvo.logisticuploadfee(d, comp, u, sono, s, remark, parking, tunnel, other).Value);
        [WebMethod]
        public string newgetglobalenv(string d, string comp, string u, string p) => Run(nvo => nvo.newgetglobalenv(d, comp, u, p).Value);
        /// <summary>
        /// Takes no arguments, but like every operation it still goes through Run, so on the first
        /// request it builds the application.
        /// </summary>
        [WebMethod]
        public string of_checklicensekey() => Run(nvo => nvo.of_checklicensekey().Value);
        [WebMethod]
        public string of_checklicensekey_tmp() => Run(nvo => nvo.of_checklicensekey_tmp().Value);
        [WebMethod]
        public string of_checkmaxorderdate() => Run(nvo => nvo.of_checkmaxorderdate().Value);
        /// <summary>
        /// The bool reply is unwrapped from the PB boolean.
        /// </summary>
        [WebMethod]
        public bool of_checkreg() => Run(nvo => nvo.of_checkreg().Value);
        [WebMethod]
        public bool of_checkregserver() => Run(nvo => nvo.of_checkregserver().Value);
        /// <summary>
        /// Eight strings with lang last; page and pagesize stay text.
        /// </summary>
        [WebMethod]
        public string orderhistorybycuscode(string d, string comp, string sales, string code, string search, string page, string pagesize, string lang) => Run(nvo => nvo.orderhistorybycuscode(d, comp, sales, code, search, page, pagesize, lang).Value);
        [WebMethod]
        public string orderhistorybysales(string d, string comp, string sales, string code, string search, string page, string pagesize, string lang) => Run(nvo => nvo.orderhistorybysales(d, comp, sales, code, search, page, pagesize, lang).Value);
        [WebMethod]
        public string orderpendingbycuscode(string d, string comp, string sales, string code, string search, string page, string pagesize, string lang) => Run(nvo => nvo.orderpendingbycuscode(d, comp, sales, code, search, page, pagesize, lang).Value);
        [WebMethod]
        public string orderpendingbysales(string d, string comp, string sales, string code, string search, string page, string pagesize, string lang) => Run(nvo => nvo.orderpendingbysales(d, comp, sales, code, search, page, pagesize, lang).Value);
        /// <summary>
        /// qrcode follows imei as the last argument.
        /// </summary>
        [WebMethod]
        public string registeruserimei(string d, string c, string u, string imei, string qrcode) => Run(nvo => nvo.registeruserimei(d, c, u, imei, qrcode).Value);
        [WebMethod]
        public string searchcustomer(string d, string comp, string u, string name) => Run(nvo => nvo.searchcustomer(d, comp, u, name).Value);
        [WebMethod]
        public string searchhistory(string d, string comp, string u, string s, string e, string code) => Run(nvo => nvo.searchhistory(d, comp, u, s, e, code).Value);
        [WebMethod]
        public string searchproduct(string d, string comp, string code) => Run(nvo => nvo.searchproduct(d, comp, code).Value);
        [WebMethod]
        public string searchproductbycode(string d, string comp, string u, string cus, string code, string page, string pagesize) => Run(nvo => nvo.searchproductbycode(d, comp, u, cus, code, page, pagesize).Value);
        [WebMethod]
        public string searchproductbyname(string d, string comp, string u, string cus, string desc, string page, string pagesize) => Run(nvo => nvo.searchproductbyname(d, comp, u, cus, desc, page, pagesize).Value);
        [WebMethod]
        public string searchstockbinledgerbybin(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.searchstockbinledgerbybin(d, comp, code, page, pagesize).Value);
        /// <summary>
        /// The first parameter is named ad_dbuse here but fills the same first position as d in the
        /// other operations.
        /// </summary>
        [WebMethod]
        public string searchstockbinledgerbydesc(string ad_dbuse, string comp, string code, string page, string pagesize) => Run(nvo => nvo.searchstockbinledgerbydesc(ad_dbuse, comp, code, page, pagesize).Value);
        [WebMethod]
        public string searchstockbinledgerbygrnid(string ad_dbuse, string comp, string code, string page, string pagesize) => Run(nvo => nvo.searchstockbinledgerbygrnid(ad_dbuse, comp, code, page, pagesize).Value);
        /// <summary>
        /// No arguments; the string result is returned through Value.
        /// </summary>
        [WebMethod]
        public string selectallcargoinfor() => Run(nvo => nvo.selectallcargoinfor().Value);
        [WebMethod]
        public string selectallcustomer(string ad_dbuse, string comp, string as_salecode) => Run(nvo => nvo.selectallcustomer(ad_dbuse, comp, as_salecode).Value);
        [WebMethod]
        public string selectallemp(string d, string comp, string lang) => Run(nvo => nvo.selectallemp(d, comp, lang).Value);
        [WebMethod]
        public string selectallproduct(string ad_dbuse, string comp) => Run(nvo => nvo.selectallproduct(ad_dbuse, comp).Value);
        [WebMethod]
        public string selectallproductbypage(string ad_dbuse, string comp, string page, string pagesize) => Run(nvo => nvo.selectallproductbypage(ad_dbuse, comp, page, pagesize).Value);
        [WebMethod]
        public string selectalltype02(string d, string comp, string type03, string lang) => Run(nvo => nvo.selectalltype02(d, comp, type03, lang).Value);
        [WebMethod]
        public string selectalltype03(string d, string comp, string lang) => Run(nvo => nvo.selectalltype03(d, comp, lang).Value);
        [WebMethod]
        public string selectbuyproductbypage(string d, string comp, string c, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selectbuyproductbypage(d, comp, c, type03, type02, page, pagesize, lang).Value);
        /// <summary>
        /// Has the same eight parameters as selectbuyproductbypage and calls its own target
        /// function.
        /// </summary>
        [WebMethod]
        public string selectbuyproductbypagebak(string d, string comp, string c, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selectbuyproductbypagebak(d, comp, c, type03, type02, page, pagesize, lang).Value);
        /// <summary>
        /// The two strings are comp and comp_code, in that order.
        /// </summary>
        [WebMethod]
        public string selectcompabout(string comp, string comp_code) => Run(nvo => nvo.selectcompabout(comp, comp_code).Value);
        [WebMethod]
        public string selectcompany(string d, string c) => Run(nvo => nvo.selectcompany(d, c).Value);
        [WebMethod]
        public string selectcustomerorderbyproduct(string d, string comp, string c, string s, string search, string page, string pagesize) => Run(nvo => nvo.selectcustomerorderbyproduct(d, comp, c, s, search, page, pagesize).Value);
        [WebMethod]
        public string selectdeliveryaddress(string d, string c, string cus, string lang) => Run(nvo => nvo.selectdeliveryaddress(d, c, cus, lang).Value);
        [WebMethod]
        public string selectdept(string d, string comp) => Run(nvo => nvo.selectdept(d, comp).Value);
        [WebMethod]
        public string selecterrorcode(string d, string comp) => Run(nvo => nvo.selecterrorcode(d, comp).Value);
        [WebMethod]
        public string selecterrorname(string d, string comp, string errorcode) => Run(nvo => nvo.selecterrorname(d, comp, errorcode).Value);
        [WebMethod]
        public string selectgarmenteventbyorderno(string d, string comp, string c, string s, string o, string page, string pagesize) => Run(nvo => nvo.selectgarmenteventbyorderno(d, comp, c, s, o, page, pagesize).Value);
        /// <summary>
        /// The same four-string list as getglobalenvir and newgetglobalenv, but it calls
        /// selectglobalenvir.
        /// </summary>
        [WebMethod]
        public string selectglobalenvir(string d, string comp, string u, string p) => Run(nvo => nvo.selectglobalenvir(d, comp, u, p).Value);
        [WebMethod]
        public string selectglobalmaster(string d, string comp, string u, string moduleid) => Run(nvo => nvo.selectglobalmaster(d, comp, u, moduleid).Value);
        [WebMethod]
        public string selectmpodet(string d, string comp, string u, string mpono, string page, string pagesize) => Run(nvo => nvo.selectmpodet(d, comp, u, mpono, page, pagesize).Value);
        [WebMethod]
        public string selectmpohd(string d, string comp, string u, string search, string page, string pagesize) => Run(nvo => nvo.selectmpohd(d, comp, u, search, page, pagesize).Value);
        [WebMethod]
        public string selectordercost(string d, string comp, string u, string search, string page, string pagesize) => Run(nvo => nvo.selectordercost(d, comp, u, search, page, pagesize).Value);
        [WebMethod]
        public string selectproductcolor(string d, string comp, string u, string cus, string pcode, string lang) => Run(nvo => nvo.selectproductcolor(d, comp, u, cus, pcode, lang).Value);
        /// <summary>
        /// The same as selectproductcolor with color added before lang.
        /// </summary>
        [WebMethod]
        public string selectproductsize(string d, string comp, string u, string cus, string pcode, string color, string lang) => Run(nvo => nvo.selectproductsize(d, comp, u, cus, pcode, color, lang).Value);
        [WebMethod]
        public string selectproductunit(string comp, string company_code) => Run(nvo => nvo.selectproductunit(comp, company_code).Value);
        [WebMethod]
        public string selectsampleorderbyproduct(string d, string comp, string c, string s, string search, string page, string pagesize) => Run(nvo => nvo.selectsampleorderbyproduct(d, comp, c, s, search, page, pagesize).Value);
        [WebMethod]
        public string selectsampleorderstatus(string d, string comp, string c, string s, string o, string page, string pagesize) => Run(nvo => nvo.selectsampleorderstatus(d, comp, c, s, o, page, pagesize).Value);
        [WebMethod]
        public string selectshopping(string d, string comp, string u) => Run(nvo => nvo.selectshopping(d, comp, u).Value);
        [WebMethod]
        public string selectturboiceorderdetail(string d, string c, string u, string page, string pagesize, string search) => Run(nvo => nvo.selectturboiceorderdetail(d, c, u, page, pagesize, search).Value);
        /// <summary>
        /// Ten strings, with pbrand before the type fields.
        /// </summary>
        [WebMethod]
        public string selecttypeproductbypage(string d, string comp, string u, string cus, string pbrand, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selecttypeproductbypage(d, comp, u, cus, pbrand, type03, type02, page, pagesize, lang).Value);
        [WebMethod]
        public string selecttypeproductbypagebak(string d, string comp, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selecttypeproductbypagebak(d, comp, type03, type02, page, pagesize, lang).Value);
        [WebMethod]
        public string selecttypeunitproductbypage(string d, string comp, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selecttypeunitproductbypage(d, comp, type03, type02, page, pagesize, lang).Value);
        [WebMethod]
        public string selectuser(string d, string comp) => Run(nvo => nvo.selectuser(d, comp).Value);
        [WebMethod]
        public string selectwhatsnew(string comp, string company_code) => Run(nvo => nvo.selectwhatsnew(comp, company_code).Value);
        [WebMethod]
        public bool sendcomments(string d, string comp, string u, string comments) => Run(nvo => nvo.sendcomments(d, comp, u, comments).Value);
        /// <summary>
        /// sendto, subject and body pass through unchanged; the bool reply is the function's
        /// result.
        /// </summary>
        [WebMethod]
        public bool sendemail(string sendto, string subject, string body) => Run(nvo => nvo.sendemail(sendto, subject, body).Value);
        [WebMethod]
        public string tmsorderlist(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.tmsorderlist(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string tmsorderlistadmin(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.tmsorderlistadmin(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string tmsorderlisthistory(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.tmsorderlisthistory(d, comp, code, page, pagesize).Value);
        /// <summary>
        /// The fees and chequeamount are strings, so this wrapper does no arithmetic or parsing on
        /// them.
        /// </summary>
        [WebMethod]
        public string turboicedayend2(string d, string comp, string u, string car, string license, string tunnelfee, string parkingfee, string otherfee, string chequeamount, string flag) => Run(nvo => nvo.turboicedayend2(d, comp, u, car, license, tunnelfee, parkingfee, otherfee, chequeamount, flag).Value);
        [WebMethod]
        public string turboicegetheader(string d, string comp, string u, string car) => Run(nvo => nvo.turboicegetheader(d, comp, u, car).Value);
        [WebMethod]
        public bool turboicetransfer(string d, string comp, string u, string pcode, string district, string qty, string district2, string qty2) => Run(nvo => nvo.turboicetransfer(d, comp, u, pcode, district, qty, district2, qty2).Value);
        /// <summary>
        /// The same eight parameters and order as turboicetransfer; it calls the second target.
        /// </summary>
        [WebMethod]
        public bool turboicetransfer2(string d, string comp, string u, string pcode, string district, string qty, string district2, string qty2) => Run(nvo => nvo.turboicetransfer2(d, comp, u, pcode, district, qty, district2, qty2).Value);
        [WebMethod]
        public bool updateapproval(string ad_dbuse, string comp, string sales, string orderno) => Run(nvo => nvo.updateapproval(ad_dbuse, comp, sales, orderno).Value);
        [WebMethod]
        public string updatebarcodeqty(string d, string c, string u, string dnno, string barcode, string qty) => Run(nvo => nvo.updatebarcodeqty(d, c, u, dnno, barcode, qty).Value);
        [WebMethod]
        public string uploaddraftorder(string d, string c, string u, string imei, string contact, string mobile, string orderno, string buytype) => Run(nvo => nvo.uploaddraftorder(d, c, u, imei, contact, mobile, orderno, buytype).Value);
        [WebMethod]
        public bool validate(string d, string comp, string u, string p) => Run(nvo => nvo.validate(d, comp, u, p).Value);
        [WebMethod]
        public bool validate2(string d, string comp, string u, string p) => Run(nvo => nvo.validate2(d, comp, u, p).Value);
        /// <summary>
        /// Returns a byte array, the Value of the PB blob result.
        /// </summary>
        [WebMethod]
        public byte[] wf_base64_decode(string str) => Run(nvo => nvo.wf_base64_decode(str).Value);
        [WebMethod]
        public byte[] wf_base64_encode(string str) => Run(nvo => nvo.wf_base64_encode(str).Value);
        /// <summary>
        /// emp_id_pic comes in as a byte array and is passed straight to the function.
        /// </summary>
        [WebMethod]
        public string wf_blob2file(byte[] emp_id_pic, string emp, string ext) => Run(nvo => nvo.wf_blob2file(emp_id_pic, emp, ext).Value);
        [WebMethod]
        public string wf_blob2string(byte[] emp_id_pic, string emp) => Run(nvo => nvo.wf_blob2string(emp_id_pic, emp).Value);
        /// <summary>
        /// ls_col is the only int parameter among these operations. The example client sends it 2
        /// together with an XML string.
        /// </summary>
        [WebMethod]
        public string wf_data(string ls_data, int ls_col) => Run(nvo => nvo.wf_data(ls_data, ls_col).Value);
        [WebMethod]
        public string wf_date2jsondate(string d, string dt_date) => Run(nvo => nvo.wf_date2jsondate(d, dt_date).Value);
        [WebMethod]
        public byte[] wf_decode_base64(string str1) => Run(nvo => nvo.wf_decode_base64(str1).Value);
        [WebMethod]
        public string wf_encode_base64(string str1) => Run(nvo => nvo.wf_encode_base64(str1).Value);
        /// <summary>
        /// The DateTime is wrapped in a new PBDate before the call, so the function receives a PB
        /// date value.
        /// </summary>
        [WebMethod]
        public string wf_get_udf(string comp, string as_cus, string as_pcode, DateTime as_date, string as_col) => Run(nvo => nvo.wf_get_udf(comp, as_cus, as_pcode, new PBDate(as_date), as_col).Value);
        /// <summary>
        /// Void, like the other four operations with no result; it goes through the Action
        /// overload.
        /// </summary>
        [WebMethod]
        public void wf_insert_temperature_history(string db, string comp, string apilink, string apilogin, string verifycode, string apikey, string msg) => Run(nvo => nvo.wf_insert_temperature_history(db, comp, apilink, apilogin, verifycode, apikey, msg));
        [WebMethod]
        public string wf_jsondate2date(string d, string jsondate, string as_type) => Run(nvo => nvo.wf_jsondate2date(d, jsondate, as_type).Value);
        /// <summary>
        /// Void; the caller learns only whether the call failed, through a SOAP fault.
        /// </summary>
        [WebMethod]
        public void wf_lock_grnid(string d, string c, string as_grnid) => Run(nvo => nvo.wf_lock_grnid(d, c, as_grnid));
        [WebMethod]
        public void wf_lock_grnid2(string comp, string company_code, string as_grnid) => Run(nvo => nvo.wf_lock_grnid2(comp, company_code, as_grnid));
        /// <summary>
        /// There is no .Value here: the result is cast to short, so T is short and the SOAP reply
        /// is a short.
        /// </summary>
        [WebMethod]
        public short wf_move_file(string comp, string fn) => Run(nvo => (short)nvo.wf_move_file(comp, fn));
        [WebMethod]
        public string wf_replace_str(string mystring, string old_str, string new_str) => Run(nvo => nvo.wf_replace_str(mystring, old_str, new_str).Value);
        /// <summary>
        /// Void, matching wf_lock_grnid2 with the same three strings.
        /// </summary>
        [WebMethod]
        public void wf_unlock_grnid2(string comp, string company_code, string as_grnid) => Run(nvo => nvo.wf_unlock_grnid2(comp, company_code, as_grnid));
        [WebMethod]
        public string wmscapture(string d, string c, string u, string b, string g) => Run(nvo => nvo.wmscapture(d, c, u, b, g).Value);
        /// <summary>
        /// Six strings; user_id takes the third position where the other operations use u.
        /// </summary>
        [WebMethod]
        public string wmscapturegrnid(string comp, string company_code, string user_id, string bin, string barcode, string inputdocumentno) => Run(nvo => nvo.wmscapturegrnid(comp, company_code, user_id, bin, barcode, inputdocumentno).Value);
        [WebMethod]
        public string wmscapturegrnid2(string d, string c, string u, string b, string g, string f) => Run(nvo => nvo.wmscapturegrnid2(d, c, u, b, g, f).Value);
        /// <summary>
        /// The spelling wmscpature2 is the same in the operation name and in the target call.
        /// </summary>
        [WebMethod]
        public string wmscpature2(string d, string c, string u, string b, string g) => Run(nvo => nvo.wmscpature2(d, c, u, b, g).Value);
        /// <summary>
        /// qty and price are strings and are not parsed before the call.
        /// </summary>
        [WebMethod]
        public string zenvedoraddhotinvoice(string d, string comp, string u, string product, string district, string cusname, string qty, string price) => Run(nvo => nvo.zenvedoraddhotinvoice(d, comp, u, product, district, cusname, qty, price).Value);
        [WebMethod]
        public bool zenvedorcheckmodifyversion(string d, string comp, string u, string sono, string ver) => Run(nvo => nvo.zenvedorcheckmodifyversion(d, comp, u, sono, ver).Value);
        /// <summary>
        /// The quantity arguments are strings forwarded in order, with no sums checked here.
        /// </summary>
        [WebMethod]
        public bool zenvedordayend(string d, string comp, string u, string district, string totalqty, string deliveryqty, string writeoffqty, string returnqty) => Run(nvo => nvo.zenvedordayend(d, comp, u, district, totalqty, deliveryqty, writeoffqty, returnqty).Value);
        [WebMethod]
        public bool zenvedordeleteonduty(string d, string comp, string u, string emp) => Run(nvo => nvo.zenvedordeleteonduty(d, comp, u, emp).Value);
        /// <summary>
        /// Twelve strings, ending with qty and price.
        /// </summary>
        [WebMethod]
        public string zenvedorfreeiceinvoice(string d, string comp, string u, string inv, string pcode, string pdesc, string cus, string cusname, string car, string timeperiod, string qty, string price) => Run(nvo => nvo.zenvedorfreeiceinvoice(d, comp, u, inv, pcode, pdesc, cus, cusname, car, timeperiod, qty, price).Value);
        [WebMethod]
        public string zenvedorgetpaymentterms(string d, string comp, string u, string cus) => Run(nvo => nvo.zenvedorgetpaymentterms(d, comp, u, cus).Value);
        [WebMethod]
        public string zenvedorinsertinvoice(string d, string comp, string u, string sono, string qty, string productcode) => Run(nvo => nvo.zenvedorinsertinvoice(d, comp, u, sono, qty, productcode).Value);
        [WebMethod]
        public bool zenvedormarkstatus(string d, string comp, string u, string invno, string status, string productcode) => Run(nvo => nvo.zenvedormarkstatus(d, comp, u, invno, status, productcode).Value);
        [WebMethod]
        public bool zenvedormarkstatuscheque(string d, string comp, string u, string invno, string status, string productcode) => Run(nvo => nvo.zenvedormarkstatuscheque(d, comp, u, invno, status, productcode).Value);
        /// <summary>
        /// productcode comes before sono and invno here, an order that differs from
        /// zenvedormarkstatus; it must match the target function.
        /// </summary>
        [WebMethod]
        public string zenvedormodifyinvoice(string d, string comp, string u, string productcode, string sono, string invno, string qty) => Run(nvo => nvo.zenvedormodifyinvoice(d, comp, u, productcode, sono, invno, qty).Value);
        /// <summary>
        /// mac is the last of seven strings.
        /// </summary>
        [WebMethod]
        public bool zenvedoronduty(string d, string comp, string u, string emp, string car, string license, string mac) => Run(nvo => nvo.zenvedoronduty(d, comp, u, emp, car, license, mac).Value);
        [WebMethod]
        public string zenvedororder(string d, string comp, string u, string dept, string page, string pagesize, string search) => Run(nvo => nvo.zenvedororder(d, comp, u, dept, page, pagesize, search).Value);
        [WebMethod]
        public string zenvedorsearch(string d, string comp, string u, string dept, string page, string pagesize, string search) => Run(nvo => nvo.zenvedorsearch(d, comp, u, dept, page, pagesize, search).Value);
        [WebMethod]
        public string zenvedorselectcar(string d, string comp, string u, string car) => Run(nvo => nvo.zenvedorselectcar(d, comp, u, car).Value);
        [WebMethod]
        public string zenvedorselectmanyonduty(string d, string comp, string u, string car) => Run(nvo => nvo.zenvedorselectmanyonduty(d, comp, u, car).Value);
        [WebMethod]
        public string zenvedorselectonduty(string d, string comp, string u, string car) => Run(nvo => nvo.zenvedorselectonduty(d, comp, u, car).Value);
        [WebMethod]
        public string zenvedorselectproduct(string d, string comp, string u) => Run(nvo => nvo.zenvedorselectproduct(d, comp, u).Value);
        /// <summary>
        /// picstr is a string passed as is; no byte conversion happens here.
        /// </summary>
        [WebMethod]
        public bool zenvedortakepic(string d, string comp, string u, string emp, string picstr) => Run(nvo => nvo.zenvedortakepic(d, comp, u, emp, picstr).Value);
        [WebMethod]
        public bool zenvedorupdatetotalqty(string d, string comp, string u, string car, string totalqty) => Run(nvo => nvo.zenvedorupdatetotalqty(d, comp, u, car, totalqty).Value);
        /// <summary>
        /// The last operation: five strings and a bool result, through the same Run path as the
        /// rest.
        /// </summary>
        [WebMethod]
        public bool kboimageuploader(string d, string comp, string u, string emp, string picstr) => Run(nvo => nvo.kboimageuploader(d, comp, u, emp, picstr).Value);
        // ---- end of web methods
    }
}
