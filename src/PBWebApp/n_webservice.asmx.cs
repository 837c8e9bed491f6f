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
        public string capturebarcode(string d, string c, string u, string dnno, string barcode) => Run(nvo => nvo.capturebarcode(d, c, u, dnno, barcode).Value);
        [WebMethod]
        public string checktimezonepopup(string d) => Run(nvo => nvo.checktimezonepopup(d).Value);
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
        public string customerlistbysales(string d, string comp, string sales, string search, string page, string pagesize) => Run(nvo => nvo.customerlistbysales(d, comp, sales, search, page, pagesize).Value);
        [WebMethod]
        public bool deletecargoinfo(string cno) => Run(nvo => nvo.deletecargoinfo(cno).Value);
        [WebMethod]
        public bool deletependingorder(string d, string comp, string sales, string orderno) => Run(nvo => nvo.deletependingorder(d, comp, sales, orderno).Value);
        [WebMethod]
        public bool f_getcusinf(string d, string as_comp, string as_cuscode, ref string as_sales, ref string as_dept, ref string as_ccy, ref string as_cusname)
        {
            PBString _as_sales = as_sales;
            PBString _as_dept = as_dept;
            PBString _as_ccy = as_ccy;
            PBString _as_cusname = as_cusname;
            var _r = Run(nvo => nvo.f_getcusinf(d, as_comp, as_cuscode, ref _as_sales, ref _as_dept, ref _as_ccy, ref _as_cusname).Value);
            as_sales = _as_sales.Value;
            as_dept = _as_dept.Value;
            as_ccy = _as_ccy.Value;
            as_cusname = _as_cusname.Value;
            return _r;
        }
        [WebMethod]
        public string getappuserinfo(string d, string server, string imei) => Run(nvo => nvo.getappuserinfo(d, server, imei).Value);
        [WebMethod]
        public string getautono(string d, string c, string as_key, DateTime d_dt) => Run(nvo => nvo.getautono(d, c, as_key, d_dt).Value);
        [WebMethod]
        public string getglobalenvir(string d, string comp, string u, string p) => Run(nvo => nvo.getglobalenvir(d, comp, u, p).Value);
        [WebMethod]
        public string getloginuserinfo(string d, string comp, string u, string p) => Run(nvo => nvo.getloginuserinfo(d, comp, u, p).Value);
        [WebMethod]
        public string gettoday() => Run(nvo => nvo.gettoday().Value);
        [WebMethod]
        public string history(string d, string comp, string u, string s, string e) => Run(nvo => nvo.history(d, comp, u, s, e).Value);
        [WebMethod]
        public bool insertapphistory(string d, string comp, string u, string mac, string version, string link, string mobile, string remark) => Run(nvo => nvo.insertapphistory(d, comp, u, mac, version, link, mobile, remark).Value);
        [WebMethod]
        public bool insertcargoinfo(string cname, string cnum) => Run(nvo => nvo.insertcargoinfo(cname, cnum).Value);
        [WebMethod]
        public bool insertinvoice(string d, string comp, string u, string code, string createby, string amount, string discount, string deliverydate, string delivery, string remark, string cc, string orderno, string str) => Run(nvo => nvo.insertinvoice(d, comp, u, code, createby, amount, discount, deliverydate, delivery, remark, cc, orderno, str).Value);
        [WebMethod]
        public bool insertregister(string d, string comp, string u, string userid, string password, string fullname, string mobile, string email) => Run(nvo => nvo.insertregister(d, comp, u, userid, password, fullname, mobile, email).Value);
        [WebMethod]
        public bool inserttxjobworkstep(string d, string comp, string u, string s, string o, string stepid, string workerid) => Run(nvo => nvo.inserttxjobworkstep(d, comp, u, s, o, stepid, workerid).Value);
        [WebMethod]
        public bool issales(string d, string comp, string u, string p) => Run(nvo => nvo.issales(d, comp, u, p).Value);
        [WebMethod]
        public string loadcommentsdetail(string d, string comp, string gid) => Run(nvo => nvo.loadcommentsdetail(d, comp, gid).Value);
        [WebMethod]
        public string loadcommentsheader(string d, string comp, string page, string pagesize) => Run(nvo => nvo.loadcommentsheader(d, comp, page, pagesize).Value);
        [WebMethod]
        public string loadorderdetailbyorderno(string d, string comp, string code, string page, string pagesize, string lang) => Run(nvo => nvo.loadorderdetailbyorderno(d, comp, code, page, pagesize, lang).Value);
        [WebMethod]
        public string loadtmsorderdetail(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.loadtmsorderdetail(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string newgetglobalenv(string d, string comp, string u, string p) => Run(nvo => nvo.newgetglobalenv(d, comp, u, p).Value);
        [WebMethod]
        public string of_checklicensekey() => Run(nvo => nvo.of_checklicensekey().Value);
        [WebMethod]
        public string of_checklicensekey_tmp() => Run(nvo => nvo.of_checklicensekey_tmp().Value);
        [WebMethod]
        public string of_checkmaxorderdate() => Run(nvo => nvo.of_checkmaxorderdate().Value);
        [WebMethod]
        public bool of_checkreg() => Run(nvo => nvo.of_checkreg().Value);
        [WebMethod]
        public bool of_checkregserver() => Run(nvo => nvo.of_checkregserver().Value);
        [WebMethod]
        public string orderhistorybycuscode(string d, string comp, string sales, string code, string search, string page, string pagesize, string lang) => Run(nvo => nvo.orderhistorybycuscode(d, comp, sales, code, search, page, pagesize, lang).Value);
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
        [WebMethod]
        public string searchstockbinledgerbydesc(string ad_dbuse, string comp, string code, string page, string pagesize) => Run(nvo => nvo.searchstockbinledgerbydesc(ad_dbuse, comp, code, page, pagesize).Value);
        [WebMethod]
        public string searchstockbinledgerbygrnid(string ad_dbuse, string comp, string code, string page, string pagesize) => Run(nvo => nvo.searchstockbinledgerbygrnid(ad_dbuse, comp, code, page, pagesize).Value);
        [WebMethod]
        public string selectallcargoinfor() => Run(nvo => nvo.selectallcargoinfor().Value);
        [WebMethod]
        public string selectallcustomer(string ad_dbuse, string comp, string as_salecode) => Run(nvo => nvo.selectallcustomer(ad_dbuse, comp, as_salecode).Value);
        [WebMethod]
        public string selectallproduct(string ad_dbuse, string comp) => Run(nvo => nvo.selectallproduct(ad_dbuse, comp).Value);
        [WebMethod]
        public string selectallproductbypage(string ad_dbuse, string comp, string page, string pagesize) => Run(nvo => nvo.selectallproductbypage(ad_dbuse, comp, page, pagesize).Value);
        [WebMethod]
        public string selectbuyproductbypagebak(string d, string comp, string c, string type03, string type02, string page, string pagesize, string lang) => Run(nvo => nvo.selectbuyproductbypagebak(d, comp, c, type03, type02, page, pagesize, lang).Value);
        [WebMethod]
        public string selectcompabout(string comp, string comp_code) => Run(nvo => nvo.selectcompabout(comp, comp_code).Value);
        [WebMethod]
        public string selectcompany(string d, string c) => Run(nvo => nvo.selectcompany(d, c).Value);
        [WebMethod]
        public string selectdept(string d, string comp) => Run(nvo => nvo.selectdept(d, comp).Value);
        [WebMethod]
        public string selectgarmenteventbyorderno(string d, string comp, string c, string s, string o, string page, string pagesize) => Run(nvo => nvo.selectgarmenteventbyorderno(d, comp, c, s, o, page, pagesize).Value);
        [WebMethod]
        public string selectglobalenvir(string d, string comp, string u, string p) => Run(nvo => nvo.selectglobalenvir(d, comp, u, p).Value);
        [WebMethod]
        public string selectmpodet(string d, string comp, string u, string mpono, string page, string pagesize) => Run(nvo => nvo.selectmpodet(d, comp, u, mpono, page, pagesize).Value);
        [WebMethod]
        public string selectmpohd(string d, string comp, string u, string search, string page, string pagesize) => Run(nvo => nvo.selectmpohd(d, comp, u, search, page, pagesize).Value);
        [WebMethod]
        public string selectordercost(string d, string comp, string u, string search, string page, string pagesize) => Run(nvo => nvo.selectordercost(d, comp, u, search, page, pagesize).Value);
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
        [WebMethod]
        public string selectuser(string d, string comp) => Run(nvo => nvo.selectuser(d, comp).Value);
        [WebMethod]
        public string selectwhatsnew(string comp, string company_code) => Run(nvo => nvo.selectwhatsnew(comp, company_code).Value);
        [WebMethod]
        public bool sendcomments(string d, string comp, string u, string comments) => Run(nvo => nvo.sendcomments(d, comp, u, comments).Value);
        [WebMethod]
        public bool sendemail(string sendto, string subject, string body) => Run(nvo => nvo.sendemail(sendto, subject, body).Value);
        [WebMethod]
        public string tmsorderlist(string d, string comp, string code, string page, string pagesize) => Run(nvo => nvo.tmsorderlist(d, comp, code, page, pagesize).Value);
        [WebMethod]
        public string turboicedayend2(string d, string comp, string u, string car, string license, string tunnelfee, string parkingfee, string otherfee, string chequeamount, string flag) => Run(nvo => nvo.turboicedayend2(d, comp, u, car, license, tunnelfee, parkingfee, otherfee, chequeamount, flag).Value);
        [WebMethod]
        public string turboicegetheader(string d, string comp, string u, string car) => Run(nvo => nvo.turboicegetheader(d, comp, u, car).Value);
        [WebMethod]
        public bool updateapproval(string ad_dbuse, string comp, string sales, string orderno) => Run(nvo => nvo.updateapproval(ad_dbuse, comp, sales, orderno).Value);
        [WebMethod]
        public string updatebarcodeqty(string d, string c, string u, string dnno, string barcode, string qty) => Run(nvo => nvo.updatebarcodeqty(d, c, u, dnno, barcode, qty).Value);
        [WebMethod]
        public bool validate(string d, string comp, string u, string p) => Run(nvo => nvo.validate(d, comp, u, p).Value);
        [WebMethod]
        public bool validate2(string d, string comp, string u, string p) => Run(nvo => nvo.validate2(d, comp, u, p).Value);
        [WebMethod]
        public byte[] wf_base64_decode(string str) => Run(nvo => nvo.wf_base64_decode(str).Value);
        [WebMethod]
        public string wf_blob2string(byte[] emp_id_pic, string emp) => Run(nvo => nvo.wf_blob2string(emp_id_pic, emp).Value);
        [WebMethod]
        public string wf_data(string ls_data, int ls_col) => Run(nvo => nvo.wf_data(ls_data, ls_col).Value);
        [WebMethod]
        public byte[] wf_decode_base64(string str1) => Run(nvo => nvo.wf_decode_base64(str1).Value);
        [WebMethod]
        public string wf_encode_base64(string str1) => Run(nvo => nvo.wf_encode_base64(str1).Value);
        [WebMethod]
        public string wf_get_udf(string comp, string as_cus, string as_pcode, DateTime as_date, string as_col) => Run(nvo => nvo.wf_get_udf(comp, as_cus, as_pcode, new PBDate(as_date), as_col).Value);
        [WebMethod]
        public void wf_lock_grnid(string d, string c, string as_grnid) => Run(nvo => nvo.wf_lock_grnid(d, c, as_grnid));
        [WebMethod]
        public void wf_lock_grnid2(string comp, string company_code, string as_grnid) => Run(nvo => nvo.wf_lock_grnid2(comp, company_code, as_grnid));
        [WebMethod]
        public short wf_move_file(string comp, string fn) => Run(nvo => (short)nvo.wf_move_file(comp, fn));
        [WebMethod]
        public string wf_replace_str(string mystring, string old_str, string new_str) => Run(nvo => nvo.wf_replace_str(mystring, old_str, new_str).Value);
        [WebMethod]
        public void wf_unlock_grnid2(string comp, string company_code, string as_grnid) => Run(nvo => nvo.wf_unlock_grnid2(comp, company_code, as_grnid));
        [WebMethod]
        public string wmscapturegrnid(string comp, string company_code, string user_id, string bin, string barcode, string inputdocumentno) => Run(nvo => nvo.wmscapturegrnid(comp, company_code, user_id, bin, barcode, inputdocumentno).Value);
        [WebMethod]
        public string wmscapturegrnid2(string d, string c, string u, string b, string g, string f) => Run(nvo => nvo.wmscapturegrnid2(d, c, u, b, g, f).Value);
        [WebMethod]
        public string wmscpature2(string d, string c, string u, string b, string g) => Run(nvo => nvo.wmscpature2(d, c, u, b, g).Value);
        [WebMethod]
        public string zenvedoraddhotinvoice(string d, string comp, string u, string product, string district, string cusname, string qty, string price) => Run(nvo => nvo.zenvedoraddhotinvoice(d, comp, u, product, district, cusname, qty, price).Value);
        [WebMethod]
        public bool zenvedordayend(string d, string comp, string u, string district, string totalqty, string deliveryqty, string writeoffqty, string returnqty) => Run(nvo => nvo.zenvedordayend(d, comp, u, district, totalqty, deliveryqty, writeoffqty, returnqty).Value);
        [WebMethod]
        public string zenvedormodifyinvoice(string d, string comp, string u, string productcode, string sono, string invno, string qty) => Run(nvo => nvo.zenvedormodifyinvoice(d, comp, u, productcode, sono, invno, qty).Value);
        [WebMethod]
        public bool zenvedoronduty(string d, string comp, string u, string emp, string car, string license, string mac) => Run(nvo => nvo.zenvedoronduty(d, comp, u, emp, car, license, mac).Value);
        [WebMethod]
        public string zenvedororder(string d, string comp, string u, string dept, string page, string pagesize, string search) => Run(nvo => nvo.zenvedororder(d, comp, u, dept, page, pagesize, search).Value);
        [WebMethod]
        public string zenvedorsearch(string d, string comp, string u, string dept, string page, string pagesize, string search) => Run(nvo => nvo.zenvedorsearch(d, comp, u, dept, page, pagesize, search).Value);
        [WebMethod]
        public string zenvedorselectonduty(string d, string comp, string u, string car) => Run(nvo => nvo.zenvedorselectonduty(d, comp, u, car).Value);
        [WebMethod]
        public bool zenvedortakepic(string d, string comp, string u, string emp, string picstr) => Run(nvo => nvo.zenvedortakepic(d, comp, u, emp, picstr).Value);
        // ---- end of web methods
    }
}
