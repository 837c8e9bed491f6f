/*
 * Wraps a SOAP web service for PowerBuilder code. Each public method packs its PowerBuilder
 * arguments into three parallel arrays (values, runtime types and by-reference flags) and passes
 * them to the shared PBProxyObject through Invoke, together with a text descriptor of the
 * operation. It then casts whatever return holder Invoke leaves behind to PBString or PBBoolean.
 * The only state the calls share is that proxy object, which outside code must supply through
 * ProxyObject before any call and which Dispose releases. The constructor fills a set of namespace
 * strings and an endpoint string, and for many operations a pair made of an element-description
 * string and a session-created message object. Arguments are placed into the arrays exactly as
 * given, with no checking or conversion on this side.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.PBRuntime;
using Sybase.PowerBuilder.WebService.Proxy;
using Sybase.PowerBuilder.PBNI;

/// <summary>
/// Registers the class with the PowerBuilder runtime as a group named mywsn_webservicesoap of type
/// WEBSERVICE. Every PBVariableAttribute below repeats that same group name as its owner, so
/// renaming the group means changing the text in each of them as well.
/// </summary>
[PBGroupAttribute(@"mywsn_webservicesoap", PBGroupType.WEBSERVICE, "", @"c:\data\syvizo_project\projects\stockmanager\syvizo_proxylib.pbl", null, @"webservice")]
public class c__mywsn_webservicesoap : Sybase.PowerBuilder.PBNonVisualObject , IDisposable, Sybase.PowerBuilder.PBNI.IPBProxy
{
	/// <summary>
	/// Default namespace string, empty in both the attribute's initial-value text and the
	/// constructor assignment. After construction it is an empty PBString, not null.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "xmlns", null, @"mywsn_webservicesoap", "", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"\"")]
	protected PBString xmlns;

	/// <summary>
	/// Namespace string for WSDL MIME text matching, one of the fixed namespace values the
	/// constructor assigns. The attribute's fourth argument, its initial-value text and the
	/// constructor literal all repeat the same string, so a change to the value has to be made in
	/// all three places to keep them alike.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "tm", null, @"mywsn_webservicesoap", "http://microsoft.com/wsdl/mime/textMatching/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://microsoft.com/wsdl/mime/textMatching/\"")]
	protected PBString tm;

	/// <summary>
	/// SOAP encoding namespace. Like the other namespace fields it is protected, so only this class
	/// and its subclasses can read or replace it at run time.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "soapenc", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/soap/encoding/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/soap/encoding/\"")]
	protected PBString soapenc;

	/// <summary>
	/// WSDL namespace string. The operation descriptors passed to Invoke spell out their own
	/// namespace text literally rather than building it from any of these fields, so changing a
	/// field here leaves those calls exactly as they are.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "wsdl", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/wsdl/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/wsdl/\"")]
	protected PBString wsdl;

	/// <summary>
	/// HTTP binding namespace for WSDL, set once in the constructor and held as a PBString so
	/// PowerBuilder code sees it as an ordinary string instance variable.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "http", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/wsdl/http/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/wsdl/http/\"")]
	protected PBString http;

	/// <summary>
	/// MIME binding namespace for WSDL. The constructor assigns the namespace fields in the same
	/// order in which they are declared here.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "mime", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/wsdl/mime/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/wsdl/mime/\"")]
	protected PBString mime;

	/// <summary>
	/// SOAP binding namespace for WSDL, kept next to the SOAP 1.2 namespace that follows. Nothing
	/// in this class chooses between the two.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "soap", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/wsdl/soap/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/wsdl/soap/\"")]
	protected PBString soap;

	/// <summary>
	/// SOAP 1.2 binding namespace for WSDL, assigned in the constructor in the same way as its
	/// neighbours.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "soap12", null, @"mywsn_webservicesoap", "http://schemas.xmlsoap.org/wsdl/soap12/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://schemas.xmlsoap.org/wsdl/soap12/\"")]
	protected PBString soap12;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "tns", null, @"mywsn_webservicesoap", "http://tempuri.org/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://tempuri.org/\"")]
	protected PBString tns;

	/// <summary>
	/// Holds the XML Schema namespace string. The type names in every descriptor and element
	/// string, such as s:string, s:boolean and s:int, carry s as their prefix.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "s", null, @"mywsn_webservicesoap", "http://www.w3.org/2001/XMLSchema", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://www.w3.org/2001/XMLSchema\"")]
	protected PBString s;

	/// <summary>
	/// Target namespace value holding the same text as tns. Both are set from identical literals in
	/// the constructor, so an edit to one should be repeated in the other to keep them equal.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "pb__targetnamespace", null, @"mywsn_webservicesoap", "http://tempuri.org/", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://tempuri.org/\"")]
	protected PBString pb__targetnamespace;

	/// <summary>
	/// Binding style string, empty both in its attribute text and in the constructor. It is
	/// therefore an empty PBString rather than null once the object exists.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "bindingstyle", null, @"mywsn_webservicesoap", "", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"\"")]
	protected PBString bindingstyle;

	/// <summary>
	/// Service address string set in the constructor. The operation methods pass no address to
	/// Invoke, so where each call actually goes is decided inside the PBProxyObject handed in
	/// through ProxyObject, not by anything these methods read from this field.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "endpoint", null, @"mywsn_webservicesoap", "http://webservice.example/Service1/n_webservice.asmx", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"http://webservice.example/Service1/n_webservice.asmx\"")]
	protected PBString endpoint;

	protected PBString @__tns__customerlistbysales;

	/// <summary>
	/// Message object for the customerlistbysales request, created through the current session in
	/// the constructor. Its attribute gives no PowerBuilder type and no initial-value text, because
	/// the value is an object instance built at construction rather than a literal.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__customerlistbysales", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__customerlistbysales i__tns__customerlistbysales;

	/// <summary>
	/// Element description for customerlistbysales2, which has the same four fields as
	/// customerlistbysales. On this side the two operations differ only by name, and each has its
	/// own separate descriptor in its Invoke call.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__customerlistbysales2", null, @"mywsn_webservicesoap", "customerlistbysales2(s:string comp,s:string sales,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"customerlistbysales2(s:string comp,s:string sales,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__customerlistbysales2;

	/// <summary>
	/// Message object for customerlistbysales2. In the constructor each i__tns__ field is assigned
	/// directly after its matching __tns__ string.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__customerlistbysales2", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__customerlistbysales2 i__tns__customerlistbysales2;

	/// <summary>
	/// Request element for f_getcusinf, listing all six fields as plain strings with no direction
	/// marks. Which of them travel back to the caller is stated only in the Invoke descriptor of
	/// f_getcusinf, where the last four are marked [in, out].
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__f_getcusinf", null, @"mywsn_webservicesoap", "f_getcusinf(s:string as_comp,s:string as_cuscode,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"f_getcusinf(s:string as_comp,s:string as_cuscode,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__f_getcusinf;

	/// <summary>
	/// Message object for the f_getcusinf request, built by the session in the constructor.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__f_getcusinf", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__f_getcusinf i__tns__f_getcusinf;

	/// <summary>
	/// Response element for f_getcusinf: a boolean result followed by four strings. These are the
	/// four values the method copies back into its ref parameters, in the same order as slots 2 to
	/// 5 of its argument array.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__f_getcusinfresponse", null, @"mywsn_webservicesoap", "f_getcusinfResponse(s:boolean f_getcusinfResult,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"f_getcusinfResponse(s:boolean f_getcusinfResult,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__f_getcusinfresponse;

	/// <summary>
	/// Message object for the f_getcusinf response. This is the only operation in the class that
	/// has a separate response element field.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__f_getcusinfresponse", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__f_getcusinfresponse i__tns__f_getcusinfresponse;

	/// <summary>
	/// Element description for history, with four string fields. The field names inside the string,
	/// the one-letter ones included, are the same as the parameter names in the Invoke descriptor
	/// of history.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__history", null, @"mywsn_webservicesoap", "history(s:string comp,s:string u,s:string s,s:string e)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"history(s:string comp,s:string u,s:string s,s:string e)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__history;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__history", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__history i__tns__history;

	/// <summary>
	/// Element description for insertCargoInfo. The operation name inside the string is mixed case
	/// while this field and the C# method are lowercase, matching the casing the insertcargoinfo
	/// descriptor uses for its result element and trailing parts.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__insertcargoinfo", null, @"mywsn_webservicesoap", "insertCargoInfo(s:string cname,s:string cnum)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"insertCargoInfo(s:string cname,s:string cnum)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__insertcargoinfo;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__insertcargoinfo", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__insertcargoinfo i__tns__insertcargoinfo;

	/// <summary>
	/// Element description for insertinvoice with nine fields. Amount, discount and every other
	/// field are typed s:string, so numbers travel as text and any number formatting is left to the
	/// caller.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__insertinvoice", null, @"mywsn_webservicesoap", "insertinvoice(s:string comp,s:string u,s:string amount,s:string discount,s:string delivery,s:string remark,s:string cc,s:string orderno,s:string str)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"insertinvoice(s:string comp,s:string u,s:string amount,s:string discount,s:string delivery,s:string remark,s:string cc,s:string orderno,s:string str)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__insertinvoice;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__insertinvoice", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__insertinvoice i__tns__insertinvoice;

	/// <summary>
	/// Element description for insertshopping with eight fields. Qty and price are strings here as
	/// well, so no numeric conversion happens on this side.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__insertshopping", null, @"mywsn_webservicesoap", "insertshopping(s:string comp,s:string u,s:string code,s:string name,s:string desc,s:string qty,s:string price,s:string art)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"insertshopping(s:string comp,s:string u,s:string code,s:string name,s:string desc,s:string qty,s:string price,s:string art)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__insertshopping;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__insertshopping", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__insertshopping i__tns__insertshopping;

	/// <summary>
	/// Element description for issales with three string fields, the same field list that validate
	/// and validate2 use.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__issales", null, @"mywsn_webservicesoap", "issales(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"issales(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__issales;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__issales", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__issales i__tns__issales;

	/// <summary>
	/// Element description for loadcommentsdetail with two string fields, the second of them gid.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__loadcommentsdetail", null, @"mywsn_webservicesoap", "loadcommentsdetail(s:string comp,s:string gid)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"loadcommentsdetail(s:string comp,s:string gid)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__loadcommentsdetail;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__loadcommentsdetail", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__loadcommentsdetail i__tns__loadcommentsdetail;

	/// <summary>
	/// Element description for loadcommentsheader. Page and pagesize are strings, so a value such
	/// as 0 or a non-numeric text is passed through exactly as given.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__loadcommentsheader", null, @"mywsn_webservicesoap", "loadcommentsheader(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"loadcommentsheader(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__loadcommentsheader;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__loadcommentsheader", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__loadcommentsheader i__tns__loadcommentsheader;

	/// <summary>
	/// Element description for loadorderdetailbyorderno. Its fields are comp, code, page and
	/// pagesize, the same order the method fills its argument array.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__loadorderdetailbyorderno", null, @"mywsn_webservicesoap", "loadorderdetailbyorderno(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"loadorderdetailbyorderno(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__loadorderdetailbyorderno;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__loadorderdetailbyorderno", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__loadorderdetailbyorderno i__tns__loadorderdetailbyorderno;

	/// <summary>
	/// Element description for orderhistorybycuscode. Its five fields are identical to those of
	/// orderhistorybysales, so only the operation name tells the two requests apart.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__orderhistorybycuscode", null, @"mywsn_webservicesoap", "orderhistorybycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"orderhistorybycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__orderhistorybycuscode;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__orderhistorybycuscode", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__orderhistorybycuscode i__tns__orderhistorybycuscode;

	/// <summary>
	/// Element description for orderhistorybysales, with the same five fields in the same order as
	/// orderhistorybycuscode.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__orderhistorybysales", null, @"mywsn_webservicesoap", "orderhistorybysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"orderhistorybysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__orderhistorybysales;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__orderhistorybysales", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__orderhistorybysales i__tns__orderhistorybysales;

	/// <summary>
	/// Element description for orderpendingbycuscode, with five string fields ending in page and
	/// pagesize.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__orderpendingbycuscode", null, @"mywsn_webservicesoap", "orderpendingbycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"orderpendingbycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__orderpendingbycuscode;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__orderpendingbycuscode", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__orderpendingbycuscode i__tns__orderpendingbycuscode;

	/// <summary>
	/// Element description for orderpendingbysales, field for field the same as
	/// orderpendingbycuscode apart from the operation name.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__orderpendingbysales", null, @"mywsn_webservicesoap", "orderpendingbysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"orderpendingbysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__orderpendingbysales;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__orderpendingbysales", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__orderpendingbysales i__tns__orderpendingbysales;

	/// <summary>
	/// Element description for searchcustomer, with three string fields ending in name.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__searchcustomer", null, @"mywsn_webservicesoap", "searchcustomer(s:string comp,s:string u,s:string name)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"searchcustomer(s:string comp,s:string u,s:string name)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__searchcustomer;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__searchcustomer", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__searchcustomer i__tns__searchcustomer;

	/// <summary>
	/// Element description for searchhistory. It takes the four fields of history plus a fifth,
	/// code.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__searchhistory", null, @"mywsn_webservicesoap", "searchhistory(s:string comp,s:string u,s:string s,s:string e,s:string code)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"searchhistory(s:string comp,s:string u,s:string s,s:string e,s:string code)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__searchhistory;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__searchhistory", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__searchhistory i__tns__searchhistory;

	/// <summary>
	/// Element description for searchproduct, with two string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__searchproduct", null, @"mywsn_webservicesoap", "searchproduct(s:string comp,s:string code)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"searchproduct(s:string comp,s:string code)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__searchproduct;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__searchproduct", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__searchproduct i__tns__searchproduct;

	/// <summary>
	/// Element description for searchproductbycode, a paged search with page and pagesize as its
	/// last two fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__searchproductbycode", null, @"mywsn_webservicesoap", "searchproductbycode(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"searchproductbycode(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__searchproductbycode;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__searchproductbycode", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__searchproductbycode i__tns__searchproductbycode;

	/// <summary>
	/// Element description for searchproductbyname. Its second field is named desc, not name,
	/// matching the parameter of the searchproductbyname method.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__searchproductbyname", null, @"mywsn_webservicesoap", "searchproductbyname(s:string comp,s:string desc,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"searchproductbyname(s:string comp,s:string desc,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__searchproductbyname;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__searchproductbyname", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__searchproductbyname i__tns__searchproductbyname;

	/// <summary>
	/// Element description for selectallcustomer, with two string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selectallcustomer", null, @"mywsn_webservicesoap", "selectallcustomer(s:string comp,s:string u)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selectallcustomer(s:string comp,s:string u)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selectallcustomer;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selectallcustomer", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selectallcustomer i__tns__selectallcustomer;

	/// <summary>
	/// Element description for selectallproductbypage, with three string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selectallproductbypage", null, @"mywsn_webservicesoap", "selectallproductbypage(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selectallproductbypage(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selectallproductbypage;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selectallproductbypage", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selectallproductbypage i__tns__selectallproductbypage;

	/// <summary>
	/// Element description for selectalltype02. Its second field is named type03 even though the
	/// operation name ends in type02.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selectalltype02", null, @"mywsn_webservicesoap", "selectalltype02(s:string comp,s:string type03)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selectalltype02(s:string comp,s:string type03)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selectalltype02;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selectalltype02", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selectalltype02 i__tns__selectalltype02;

	/// <summary>
	/// Element description for selectbuyproductbypage, with six string fields including a
	/// one-letter field c.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selectbuyproductbypage", null, @"mywsn_webservicesoap", "selectbuyproductbypage(s:string comp,s:string c,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selectbuyproductbypage(s:string comp,s:string c,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selectbuyproductbypage;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selectbuyproductbypage", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selectbuyproductbypage i__tns__selectbuyproductbypage;

	/// <summary>
	/// Element description for selectshopping, with the same two fields as selectallcustomer.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selectshopping", null, @"mywsn_webservicesoap", "selectshopping(s:string comp,s:string u)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selectshopping(s:string comp,s:string u)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selectshopping;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selectshopping", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selectshopping i__tns__selectshopping;

	/// <summary>
	/// Element description for selecttypeproductbypage. It lists type03 before type02, and the
	/// method passes them in that same order.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selecttypeproductbypage", null, @"mywsn_webservicesoap", "selecttypeproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selecttypeproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selecttypeproductbypage;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selecttypeproductbypage", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selecttypeproductbypage i__tns__selecttypeproductbypage;

	/// <summary>
	/// Element description for selecttypeunitproductbypage, with the same five fields in the same
	/// order as selecttypeproductbypage.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__selecttypeunitproductbypage", null, @"mywsn_webservicesoap", "selecttypeunitproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"selecttypeunitproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__selecttypeunitproductbypage;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__selecttypeunitproductbypage", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__selecttypeunitproductbypage i__tns__selecttypeunitproductbypage;

	/// <summary>
	/// Element description for sendcomments, with three string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__sendcomments", null, @"mywsn_webservicesoap", "sendcomments(s:string comp,s:string u,s:string comments)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"sendcomments(s:string comp,s:string u,s:string comments)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__sendcomments;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__sendcomments", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__sendcomments i__tns__sendcomments;

	/// <summary>
	/// Element description for sendemail. Unlike most operations here it has no comp field, only
	/// sendto, subject and body.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__sendemail", null, @"mywsn_webservicesoap", "sendemail(s:string sendto,s:string subject,s:string body)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"sendemail(s:string sendto,s:string subject,s:string body)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__sendemail;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__sendemail", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__sendemail i__tns__sendemail;

	/// <summary>
	/// Element description for tmsorderlist, with four string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__tmsorderlist", null, @"mywsn_webservicesoap", "tmsorderlist(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"tmsorderlist(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__tmsorderlist;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__tmsorderlist", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__tmsorderlist i__tns__tmsorderlist;

	/// <summary>
	/// Element description for updateapproval, with three string fields ending in orderno.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__updateapproval", null, @"mywsn_webservicesoap", "updateapproval(s:string comp,s:string sales,s:string orderno)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"updateapproval(s:string comp,s:string sales,s:string orderno)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__updateapproval;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__updateapproval", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__updateapproval i__tns__updateapproval;

	/// <summary>
	/// Element description for validate, with three string fields.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__validate", null, @"mywsn_webservicesoap", "validate(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"validate(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__validate;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__validate", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__validate i__tns__validate;

	/// <summary>
	/// Element description for validate2, identical in fields to validate.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__validate2", null, @"mywsn_webservicesoap", "validate2(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"validate2(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__validate2;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__validate2", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__validate2 i__tns__validate2;

	/// <summary>
	/// Element description for wf_data. Its second field is typed s:int, while the wf_data method
	/// takes a PBLong for that parameter.
	/// </summary>
	[PBVariableAttribute(VariableTypeKind.MEMBER, "__tns__wf_data", null, @"mywsn_webservicesoap", "wf_data(s:string ls_data,s:int ls_col)@tns#YES_QUALIFIED", typeof(Sybase.PowerBuilder.PBString), PBModifier.PROTECTED, "= \"wf_data(s:string ls_data,s:int ls_col)@tns#YES_QUALIFIED\"")]
	protected PBString __tns__wf_data;

	[PBVariableAttribute(VariableTypeKind.MEMBER, "i__tns__wf_data", null, @"mywsn_webservicesoap", null, null, PBModifier.PROTECTED, "")]
	protected c__tns__wf_data i__tns__wf_data;

	/// <summary>
	/// The proxy every operation method calls Invoke on. It starts null and is set only through
	/// ProxyObject, so calling any operation before that setter runs throws a
	/// NullReferenceException at the Invoke line.
	/// </summary>
	protected PBProxyObject _proxy;
	/// <summary>
	/// Guards Dispose. It is set only after base.Dispose returns, so a call made after one
	/// completed call does nothing.
	/// </summary>
	bool __disposed;
	/// <summary>
	/// Write-only property through which outside code hands this class its PBProxyObject. There is
	/// no getter, and assigning again replaces the held reference without disposing the earlier
	/// one.
	/// </summary>
	public PBProxyObject ProxyObject
	{
		set{
			// Stores the reference as given, null included. A null here makes later operation
			// calls throw and makes Dispose skip the proxy.
			this._proxy = value;
		}
	}
	/// <summary>
	/// Releases the proxy when called with disposing true, then lets the base class clean up. The
	/// flag makes repeated calls no-ops.
	/// </summary>
	public override void Dispose (bool disposing)
	{
		// Skips the whole body once an earlier call has finished, so the proxy is never disposed
		// twice through completed calls.
		if(!__disposed){
			// With disposing false, the proxy is left alone, following the usual .NET pattern in
			// which the finalizer path does not touch other managed objects. The null check covers
			// an instance whose ProxyObject was never set.
			if(disposing && _proxy != null	){
				// This class disposes the proxy it was given, so that proxy is disposed along with
				// this object even if other code still holds a reference to it.
				_proxy.Dispose();
			}
			// Base cleanup runs after the proxy is released. If it throws, the flag below stays
			// false and a later call runs the body again, disposing the proxy a second time.
			base.Dispose(disposing);
			__disposed= true;
		}
	}
	/// <summary>
	/// Calls the customerlistbysales operation with four strings and returns its string result.
	/// Like every operation method below, it builds three arrays of equal length whose index i
	/// describes the i-th parameter of the descriptor: the value, its runtime type and whether it
	/// is passed by reference. The PBFunctionAttribute lists the PowerBuilder-side parameter types
	/// in the same order as the C# parameters.
	/// </summary>
	[PBFunctionAttribute(@"customerlistbysales", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString customerlistbysales (PBString comp, PBString sales, PBString page, PBString pagesize)
	{
		// The arrays are sized to the parameter count, here 4, and indexes 0 to 3 line up one to
		// one with comp, sales, page and pagesize in the descriptor.
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		// A null argument is still stored as null in the value array, but its type slot falls back
		// to the PBString type. The type array therefore never holds null, even when the caller
		// passes no string.
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		// All four parameters are input-only, so every flag is false and nothing is read back from
		// the array after the call.
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		// Worked case: with page = null, ls_args[2] is null and ls_argTypes[2] is
		// typeof(PBString). A non-null page puts its own runtime type in the slot instead.
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		// Starts with an empty PBString as the return holder. Invoke receives it by ref and may
		// replace it, and the expected type passed last to Invoke, typeof(PBString), matches the
		// cast below.
		IPBValue ls_retVal = (IPBValue)new PBString();
		// The descriptor gives the operation name, then each parameter with its direction and
		// schema type, then the result element name, followed by namespace and operation-name
		// parts separated by @ and *. The parameter names and their order here are what the arrays
		// above follow.
		_proxy.Invoke(@"customerlistbysales([in] s:string comp, [in] s:string sales, [in] s:string page, [in] s:string pagesize) return s:string customerlistbysalesResult@http://tempuri.org/@http://tempuri.org/customerlistbysales*customerlistbysales*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		// Returns whatever holder Invoke left in ls_retVal. If that is not a PBString, the cast
		// throws InvalidCastException rather than returning null.
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls customerlistbysales2 with the same four strings as customerlistbysales. The two
	/// methods share no code, so a change to one leaves the other as it is.
	/// </summary>
	[PBFunctionAttribute(@"customerlistbysales2", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString customerlistbysales2 (PBString comp, PBString sales, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		// Same descriptor shape as customerlistbysales, with every name part switched to
		// customerlistbysales2.
		_proxy.Invoke(@"customerlistbysales2([in] s:string comp, [in] s:string sales, [in] s:string page, [in] s:string pagesize) return s:string customerlistbysales2Result@http://tempuri.org/@http://tempuri.org/customerlistbysales2*customerlistbysales2*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls deletecargoinfo with the single string cno and returns a PBBoolean, so the arrays have
	/// length 1 and only index 0 is filled.
	/// </summary>
	[PBFunctionAttribute(@"deletecargoinfo", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean deletecargoinfo (PBString cno)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= cno;
		ls_argTypes[0] = (cno == null)?new PBString().GetType() : ((PBString)cno).GetType();
		ls_isRef[0] = false;
		// Because the result is a boolean, the return holder starts as an empty PBBoolean, and
		// Invoke is told to expect typeof(PBBoolean).
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		// The method and the first descriptor name are lowercase, while the result element and the
		// trailing parts use deleteCargoInfo. That casing has to stay as written, since XML names
		// are case sensitive.
		_proxy.Invoke(@"deletecargoinfo([in] s:string cno) return s:boolean deleteCargoInfoResult@http://tempuri.org/@http://tempuri.org/deleteCargoInfo*deleteCargoInfo*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Sends a company and customer code and returns a PBBoolean, while passing four more strings
	/// both ways through ref parameters. It is the only method in the class with ref parameters,
	/// and so the only one that reads its argument array again after Invoke.
	/// </summary>
	[PBFunctionAttribute(@"f_getcusinf", new string []	{@"string", @"string", @"ref string", @"ref string", @"ref string", @"ref string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean f_getcusinf (PBString as_comp, PBString as_cuscode, ref	PBString as_sales, ref	PBString as_dept, ref	PBString as_ccy, ref	PBString as_cusname)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[6];
		System.Type[] ls_argTypes =new System.Type[6];
		bool[] ls_isRef =new bool[6];
		ls_args[0]= as_comp;
		ls_argTypes[0] = (as_comp == null)?new PBString().GetType() : ((PBString)as_comp).GetType();
		// The first two slots, as_comp and as_cuscode, are input-only and flagged false.
		ls_isRef[0] = false;
		ls_args[1]= as_cuscode;
		ls_argTypes[1] = (as_cuscode == null)?new PBString().GetType() : ((PBString)as_cuscode).GetType();
		ls_isRef[1] = false;
		ls_args[2]= as_sales;
		// Worked case: if as_sales is null on entry, slot 2 holds null with type PBString. After
		// the call, as_sales becomes whatever object Invoke left in slot 2.
		ls_argTypes[2] = (as_sales == null)?new PBString().GetType() : ((PBString)as_sales).GetType();
		// Slots 2 to 5 are flagged true, matching the [in, out] marks in the descriptor. The
		// current values of as_sales, as_dept, as_ccy and as_cusname are sent as well, so callers
		// pass what they want the service to receive, or null.
		ls_isRef[2] = true;
		ls_args[3]= as_dept;
		ls_argTypes[3] = (as_dept == null)?new PBString().GetType() : ((PBString)as_dept).GetType();
		ls_isRef[3] = true;
		ls_args[4]= as_ccy;
		ls_argTypes[4] = (as_ccy == null)?new PBString().GetType() : ((PBString)as_ccy).GetType();
		ls_isRef[4] = true;
		ls_args[5]= as_cusname;
		ls_argTypes[5] = (as_cusname == null)?new PBString().GetType() : ((PBString)as_cusname).GetType();
		ls_isRef[5] = true;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		// Only the last four entries carry [in, out]; the result element is a boolean named
		// f_getcusinfResult.
		_proxy.Invoke(@"f_getcusinf([in] s:string as_comp, [in] s:string as_cuscode, [in, out] s:string as_sales, [in, out] s:string as_dept, [in, out] s:string as_ccy, [in, out] s:string as_cusname) return s:boolean f_getcusinfResult@http://tempuri.org/@http://tempuri.org/f_getcusinf*f_getcusinf*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		// Copies slots 2 to 5 back into the ref parameters, in the same order they were filled. If
		// Invoke leaves a slot untouched, the caller gets its own value back; a slot holding
		// anything other than a PBString throws InvalidCastException here.
		as_sales =(PBString)ls_args[2];
		as_dept =(PBString)ls_args[3];
		as_ccy =(PBString)ls_args[4];
		as_cusname =(PBString)ls_args[5];
		// The boolean is returned only after all four ref parameters are updated, so a caller sees
		// the written-back strings whatever the result value is.
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls gettoday, which takes no arguments, and returns its string result.
	/// </summary>
	[PBFunctionAttribute(@"gettoday", new string []	{}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString gettoday ()
	{
		// Zero-length arrays rather than null are passed, so Invoke gets the same argument shape
		// as for the other operations.
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[0];
		System.Type[] ls_argTypes =new System.Type[0];
		bool[] ls_isRef =new bool[0];
		IPBValue ls_retVal = (IPBValue)new PBString();
		// The descriptor has an empty parameter list, and only the result element gettodayResult
		// is named.
		_proxy.Invoke(@"gettoday() return s:string gettodayResult@http://tempuri.org/@http://tempuri.org/gettoday*gettoday*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls history with four strings and returns its string result. Inside this method the
	/// parameter s hides the field s, so this.s would be needed to reach the namespace field.
	/// </summary>
	[PBFunctionAttribute(@"history", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString history (PBString comp, PBString u, PBString s, PBString e)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		// Here s is the parameter, not the XML Schema namespace field, and it goes into slot 2 as
		// the third [in] entry.
		ls_args[2]= s;
		ls_argTypes[2] = (s == null)?new PBString().GetType() : ((PBString)s).GetType();
		ls_isRef[2] = false;
		ls_args[3]= e;
		ls_argTypes[3] = (e == null)?new PBString().GetType() : ((PBString)e).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"history([in] s:string comp, [in] s:string u, [in] s:string s, [in] s:string e) return s:string historyResult@http://tempuri.org/@http://tempuri.org/history*history*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls insertcargoinfo with two strings and returns the boolean result, typed as
	/// insertCargoInfoResult in the descriptor.
	/// </summary>
	[PBFunctionAttribute(@"insertcargoinfo", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean insertcargoinfo (PBString cname, PBString cnum)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= cname;
		ls_argTypes[0] = (cname == null)?new PBString().GetType() : ((PBString)cname).GetType();
		ls_isRef[0] = false;
		ls_args[1]= cnum;
		ls_argTypes[1] = (cnum == null)?new PBString().GetType() : ((PBString)cnum).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		// Mixed-case insertCargoInfo appears in the result name and the trailing parts, as in the
		// insertcargoinfo element string.
		_proxy.Invoke(@"insertcargoinfo([in] s:string cname, [in] s:string cnum) return s:boolean insertCargoInfoResult@http://tempuri.org/@http://tempuri.org/insertCargoInfo*insertCargoInfo*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls insertinvoice with nine strings and returns a PBBoolean. With nine parameters the
	/// valid indexes are 0 to 8. Adding a parameter means raising all three array sizes, adding a
	/// fill block, and extending both the PBFunctionAttribute list and the descriptor in the same
	/// position.
	/// </summary>
	[PBFunctionAttribute(@"insertinvoice", new string []	{@"string", @"string", @"string", @"string", @"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean insertinvoice (PBString comp, PBString u, PBString amount, PBString discount, PBString delivery, PBString remark, PBString cc, PBString orderno, PBString str)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[9];
		System.Type[] ls_argTypes =new System.Type[9];
		bool[] ls_isRef =new bool[9];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		// Amount is a string, so a value such as 12.50 reaches the service exactly as the caller
		// formatted it.
		ls_args[2]= amount;
		ls_argTypes[2] = (amount == null)?new PBString().GetType() : ((PBString)amount).GetType();
		ls_isRef[2] = false;
		ls_args[3]= discount;
		ls_argTypes[3] = (discount == null)?new PBString().GetType() : ((PBString)discount).GetType();
		ls_isRef[3] = false;
		ls_args[4]= delivery;
		ls_argTypes[4] = (delivery == null)?new PBString().GetType() : ((PBString)delivery).GetType();
		ls_isRef[4] = false;
		ls_args[5]= remark;
		ls_argTypes[5] = (remark == null)?new PBString().GetType() : ((PBString)remark).GetType();
		ls_isRef[5] = false;
		ls_args[6]= cc;
		ls_argTypes[6] = (cc == null)?new PBString().GetType() : ((PBString)cc).GetType();
		ls_isRef[6] = false;
		ls_args[7]= orderno;
		ls_argTypes[7] = (orderno == null)?new PBString().GetType() : ((PBString)orderno).GetType();
		ls_isRef[7] = false;
		// Str is the last parameter, at index 8, which is also the ninth [in] entry in the
		// descriptor.
		ls_args[8]= str;
		ls_argTypes[8] = (str == null)?new PBString().GetType() : ((PBString)str).GetType();
		ls_isRef[8] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		// Nine [in] entries in the same order as slots 0 to 8; the result is the boolean
		// insertinvoiceResult.
		_proxy.Invoke(@"insertinvoice([in] s:string comp, [in] s:string u, [in] s:string amount, [in] s:string discount, [in] s:string delivery, [in] s:string remark, [in] s:string cc, [in] s:string orderno, [in] s:string str) return s:boolean insertinvoiceResult@http://tempuri.org/@http://tempuri.org/insertinvoice*insertinvoice*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls insertshopping with eight strings and returns a PBBoolean. Slots 0 to 7 follow comp,
	/// u, code, name, desc, qty, price, art.
	/// </summary>
	[PBFunctionAttribute(@"insertshopping", new string []	{@"string", @"string", @"string", @"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean insertshopping (PBString comp, PBString u, PBString code, PBString name, PBString desc, PBString qty, PBString price, PBString art)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[8];
		System.Type[] ls_argTypes =new System.Type[8];
		bool[] ls_isRef =new bool[8];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		// Worked case: swapping the code and name assignments would send the name value in the
		// slot the descriptor labels code, because position, not variable name, pairs values with
		// descriptor entries.
		ls_args[2]= code;
		ls_argTypes[2] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[2] = false;
		ls_args[3]= name;
		ls_argTypes[3] = (name == null)?new PBString().GetType() : ((PBString)name).GetType();
		ls_isRef[3] = false;
		ls_args[4]= desc;
		ls_argTypes[4] = (desc == null)?new PBString().GetType() : ((PBString)desc).GetType();
		ls_isRef[4] = false;
		ls_args[5]= qty;
		ls_argTypes[5] = (qty == null)?new PBString().GetType() : ((PBString)qty).GetType();
		ls_isRef[5] = false;
		ls_args[6]= price;
		ls_argTypes[6] = (price == null)?new PBString().GetType() : ((PBString)price).GetType();
		ls_isRef[6] = false;
		// Art is the last parameter, at index 7, matching the eighth [in] entry.
		ls_args[7]= art;
		ls_argTypes[7] = (art == null)?new PBString().GetType() : ((PBString)art).GetType();
		ls_isRef[7] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"insertshopping([in] s:string comp, [in] s:string u, [in] s:string code, [in] s:string name, [in] s:string desc, [in] s:string qty, [in] s:string price, [in] s:string art) return s:boolean insertshoppingResult@http://tempuri.org/@http://tempuri.org/insertshopping*insertshopping*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls issales with three strings and returns a PBBoolean, using the same parameter list as
	/// validate and validate2.
	/// </summary>
	[PBFunctionAttribute(@"issales", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean issales (PBString comp, PBString u, PBString p)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= p;
		ls_argTypes[2] = (p == null)?new PBString().GetType() : ((PBString)p).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		// The result element is issalesResult, typed s:boolean.
		_proxy.Invoke(@"issales([in] s:string comp, [in] s:string u, [in] s:string p) return s:boolean issalesResult@http://tempuri.org/@http://tempuri.org/issales*issales*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls loadcommentsdetail with comp and gid and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"loadcommentsdetail", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString loadcommentsdetail (PBString comp, PBString gid)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= gid;
		ls_argTypes[1] = (gid == null)?new PBString().GetType() : ((PBString)gid).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"loadcommentsdetail([in] s:string comp, [in] s:string gid) return s:string loadcommentsdetailResult@http://tempuri.org/@http://tempuri.org/loadcommentsdetail*loadcommentsdetail*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls loadcommentsheader with a company and two paging strings and returns the string
	/// result. The page values are not checked here, so empty or null strings go through as they
	/// are.
	/// </summary>
	[PBFunctionAttribute(@"loadcommentsheader", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString loadcommentsheader (PBString comp, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= page;
		ls_argTypes[1] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[1] = false;
		ls_args[2]= pagesize;
		ls_argTypes[2] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"loadcommentsheader([in] s:string comp, [in] s:string page, [in] s:string pagesize) return s:string loadcommentsheaderResult@http://tempuri.org/@http://tempuri.org/loadcommentsheader*loadcommentsheader*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls loadorderdetailbyorderno with four strings and returns the string result. Its second
	/// parameter is named code, and slot 1 carries it.
	/// </summary>
	[PBFunctionAttribute(@"loadorderdetailbyorderno", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString loadorderdetailbyorderno (PBString comp, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= code;
		ls_argTypes[1] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"loadorderdetailbyorderno([in] s:string comp, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string loadorderdetailbyordernoResult@http://tempuri.org/@http://tempuri.org/loadorderdetailbyorderno*loadorderdetailbyorderno*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls orderhistorybycuscode with five strings and returns the string result. The body
	/// matches orderhistorybysales line for line except for the operation names in the descriptor.
	/// </summary>
	[PBFunctionAttribute(@"orderhistorybycuscode", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString orderhistorybycuscode (PBString comp, PBString sales, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= code;
		ls_argTypes[2] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"orderhistorybycuscode([in] s:string comp, [in] s:string sales, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string orderhistorybycuscodeResult@http://tempuri.org/@http://tempuri.org/orderhistorybycuscode*orderhistorybycuscode*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls orderhistorybysales, with the same five parameters and slots as orderhistorybycuscode.
	/// </summary>
	[PBFunctionAttribute(@"orderhistorybysales", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString orderhistorybysales (PBString comp, PBString sales, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= code;
		ls_argTypes[2] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		// Only the operation name in this descriptor separates this call from
		// orderhistorybycuscode.
		_proxy.Invoke(@"orderhistorybysales([in] s:string comp, [in] s:string sales, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string orderhistorybysalesResult@http://tempuri.org/@http://tempuri.org/orderhistorybysales*orderhistorybysales*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls orderpendingbycuscode with five strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"orderpendingbycuscode", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString orderpendingbycuscode (PBString comp, PBString sales, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= code;
		ls_argTypes[2] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"orderpendingbycuscode([in] s:string comp, [in] s:string sales, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string orderpendingbycuscodeResult@http://tempuri.org/@http://tempuri.org/orderpendingbycuscode*orderpendingbycuscode*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls orderpendingbysales, with the same parameters in the same slot order as
	/// orderpendingbycuscode.
	/// </summary>
	[PBFunctionAttribute(@"orderpendingbysales", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString orderpendingbysales (PBString comp, PBString sales, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= code;
		ls_argTypes[2] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"orderpendingbysales([in] s:string comp, [in] s:string sales, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string orderpendingbysalesResult@http://tempuri.org/@http://tempuri.org/orderpendingbysales*orderpendingbysales*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls searchcustomer with three strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"searchcustomer", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString searchcustomer (PBString comp, PBString u, PBString name)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= name;
		ls_argTypes[2] = (name == null)?new PBString().GetType() : ((PBString)name).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"searchcustomer([in] s:string comp, [in] s:string u, [in] s:string name) return s:string searchcustomerResult@http://tempuri.org/@http://tempuri.org/searchcustomer*searchcustomer*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls searchhistory with five strings and returns the string result. As in history, the
	/// parameter s hides the field of the same name inside this method.
	/// </summary>
	[PBFunctionAttribute(@"searchhistory", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString searchhistory (PBString comp, PBString u, PBString s, PBString e, PBString code)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= s;
		ls_argTypes[2] = (s == null)?new PBString().GetType() : ((PBString)s).GetType();
		ls_isRef[2] = false;
		ls_args[3]= e;
		ls_argTypes[3] = (e == null)?new PBString().GetType() : ((PBString)e).GetType();
		ls_isRef[3] = false;
		ls_args[4]= code;
		ls_argTypes[4] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"searchhistory([in] s:string comp, [in] s:string u, [in] s:string s, [in] s:string e, [in] s:string code) return s:string searchhistoryResult@http://tempuri.org/@http://tempuri.org/searchhistory*searchhistory*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls searchproduct with comp and code and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"searchproduct", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString searchproduct (PBString comp, PBString code)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= code;
		ls_argTypes[1] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"searchproduct([in] s:string comp, [in] s:string code) return s:string searchproductResult@http://tempuri.org/@http://tempuri.org/searchproduct*searchproduct*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls searchproductbycode with a code and two paging strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"searchproductbycode", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString searchproductbycode (PBString comp, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= code;
		ls_argTypes[1] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"searchproductbycode([in] s:string comp, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string searchproductbycodeResult@http://tempuri.org/@http://tempuri.org/searchproductbycode*searchproductbycode*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls searchproductbyname. The search text is the desc parameter in slot 1, and the result
	/// is a string.
	/// </summary>
	[PBFunctionAttribute(@"searchproductbyname", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString searchproductbyname (PBString comp, PBString desc, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= desc;
		ls_argTypes[1] = (desc == null)?new PBString().GetType() : ((PBString)desc).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"searchproductbyname([in] s:string comp, [in] s:string desc, [in] s:string page, [in] s:string pagesize) return s:string searchproductbynameResult@http://tempuri.org/@http://tempuri.org/searchproductbyname*searchproductbyname*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectallcargoinfor with no arguments and returns its string result, using zero-length
	/// arrays as gettoday does.
	/// </summary>
	[PBFunctionAttribute(@"selectallcargoinfor", new string []	{}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectallcargoinfor ()
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[0];
		System.Type[] ls_argTypes =new System.Type[0];
		bool[] ls_isRef =new bool[0];
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectallcargoinfor() return s:string selectallcargoinforResult@http://tempuri.org/@http://tempuri.org/selectallcargoinfor*selectallcargoinfor*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectallcustomer with two strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectallcustomer", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectallcustomer (PBString comp, PBString u)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectallcustomer([in] s:string comp, [in] s:string u) return s:string selectallcustomerResult@http://tempuri.org/@http://tempuri.org/selectallcustomer*selectallcustomer*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectallproduct with the single string comp and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectallproduct", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectallproduct (PBString comp)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectallproduct([in] s:string comp) return s:string selectallproductResult@http://tempuri.org/@http://tempuri.org/selectallproduct*selectallproduct*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectallproductbypage with comp, page and pagesize and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectallproductbypage", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectallproductbypage (PBString comp, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= page;
		ls_argTypes[1] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[1] = false;
		ls_args[2]= pagesize;
		ls_argTypes[2] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectallproductbypage([in] s:string comp, [in] s:string page, [in] s:string pagesize) return s:string selectallproductbypageResult@http://tempuri.org/@http://tempuri.org/selectallproductbypage*selectallproductbypage*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectalltype02. Its second parameter is named type03, and that name is what the
	/// descriptor uses for slot 1.
	/// </summary>
	[PBFunctionAttribute(@"selectalltype02", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectalltype02 (PBString comp, PBString type03)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= type03;
		ls_argTypes[1] = (type03 == null)?new PBString().GetType() : ((PBString)type03).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectalltype02([in] s:string comp, [in] s:string type03) return s:string selectalltype02Result@http://tempuri.org/@http://tempuri.org/selectalltype02*selectalltype02*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectalltype03 with the single string comp and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectalltype03", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectalltype03 (PBString comp)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectalltype03([in] s:string comp) return s:string selectalltype03Result@http://tempuri.org/@http://tempuri.org/selectalltype03*selectalltype03*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectbuyproductbypage with six strings and returns the string result. Slots 0 to 5
	/// follow comp, c, type03, type02, page, pagesize.
	/// </summary>
	[PBFunctionAttribute(@"selectbuyproductbypage", new string []	{@"string", @"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectbuyproductbypage (PBString comp, PBString c, PBString type03, PBString type02, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[6];
		System.Type[] ls_argTypes =new System.Type[6];
		bool[] ls_isRef =new bool[6];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= c;
		ls_argTypes[1] = (c == null)?new PBString().GetType() : ((PBString)c).GetType();
		ls_isRef[1] = false;
		ls_args[2]= type03;
		ls_argTypes[2] = (type03 == null)?new PBString().GetType() : ((PBString)type03).GetType();
		ls_isRef[2] = false;
		ls_args[3]= type02;
		ls_argTypes[3] = (type02 == null)?new PBString().GetType() : ((PBString)type02).GetType();
		ls_isRef[3] = false;
		ls_args[4]= page;
		ls_argTypes[4] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[4] = false;
		ls_args[5]= pagesize;
		ls_argTypes[5] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[5] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectbuyproductbypage([in] s:string comp, [in] s:string c, [in] s:string type03, [in] s:string type02, [in] s:string page, [in] s:string pagesize) return s:string selectbuyproductbypageResult@http://tempuri.org/@http://tempuri.org/selectbuyproductbypage*selectbuyproductbypage*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectcompabout with a single string parameter c and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectcompabout", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectcompabout (PBString c)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= c;
		ls_argTypes[0] = (c == null)?new PBString().GetType() : ((PBString)c).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectcompabout([in] s:string c) return s:string selectcompaboutResult@http://tempuri.org/@http://tempuri.org/selectcompabout*selectcompabout*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectcompany with a single string parameter c and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectcompany", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectcompany (PBString c)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= c;
		ls_argTypes[0] = (c == null)?new PBString().GetType() : ((PBString)c).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectcompany([in] s:string c) return s:string selectcompanyResult@http://tempuri.org/@http://tempuri.org/selectcompany*selectcompany*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectproductunit with the single string comp and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectproductunit", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectproductunit (PBString comp)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectproductunit([in] s:string comp) return s:string selectproductunitResult@http://tempuri.org/@http://tempuri.org/selectproductunit*selectproductunit*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectshopping with two strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectshopping", new string []	{@"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectshopping (PBString comp, PBString u)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectshopping([in] s:string comp, [in] s:string u) return s:string selectshoppingResult@http://tempuri.org/@http://tempuri.org/selectshopping*selectshopping*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selecttypeproductbypage with five strings and returns the string result. As in the
	/// element string, type03 comes before type02.
	/// </summary>
	[PBFunctionAttribute(@"selecttypeproductbypage", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selecttypeproductbypage (PBString comp, PBString type03, PBString type02, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= type03;
		ls_argTypes[1] = (type03 == null)?new PBString().GetType() : ((PBString)type03).GetType();
		ls_isRef[1] = false;
		ls_args[2]= type02;
		ls_argTypes[2] = (type02 == null)?new PBString().GetType() : ((PBString)type02).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selecttypeproductbypage([in] s:string comp, [in] s:string type03, [in] s:string type02, [in] s:string page, [in] s:string pagesize) return s:string selecttypeproductbypageResult@http://tempuri.org/@http://tempuri.org/selecttypeproductbypage*selecttypeproductbypage*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selecttypeunitproductbypage, with the same parameters and order as
	/// selecttypeproductbypage but its own descriptor.
	/// </summary>
	[PBFunctionAttribute(@"selecttypeunitproductbypage", new string []	{@"string", @"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selecttypeunitproductbypage (PBString comp, PBString type03, PBString type02, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[5];
		System.Type[] ls_argTypes =new System.Type[5];
		bool[] ls_isRef =new bool[5];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= type03;
		ls_argTypes[1] = (type03 == null)?new PBString().GetType() : ((PBString)type03).GetType();
		ls_isRef[1] = false;
		ls_args[2]= type02;
		ls_argTypes[2] = (type02 == null)?new PBString().GetType() : ((PBString)type02).GetType();
		ls_isRef[2] = false;
		ls_args[3]= page;
		ls_argTypes[3] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[3] = false;
		ls_args[4]= pagesize;
		ls_argTypes[4] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[4] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selecttypeunitproductbypage([in] s:string comp, [in] s:string type03, [in] s:string type02, [in] s:string page, [in] s:string pagesize) return s:string selecttypeunitproductbypageResult@http://tempuri.org/@http://tempuri.org/selecttypeunitproductbypage*selecttypeunitproductbypage*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls selectwhatsnew with the single string comp and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"selectwhatsnew", new string []	{@"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString selectwhatsnew (PBString comp)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[1];
		System.Type[] ls_argTypes =new System.Type[1];
		bool[] ls_isRef =new bool[1];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"selectwhatsnew([in] s:string comp) return s:string selectwhatsnewResult@http://tempuri.org/@http://tempuri.org/selectwhatsnew*selectwhatsnew*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls sendcomments with three strings and returns a PBBoolean.
	/// </summary>
	[PBFunctionAttribute(@"sendcomments", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean sendcomments (PBString comp, PBString u, PBString comments)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= comments;
		ls_argTypes[2] = (comments == null)?new PBString().GetType() : ((PBString)comments).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"sendcomments([in] s:string comp, [in] s:string u, [in] s:string comments) return s:boolean sendcommentsResult@http://tempuri.org/@http://tempuri.org/sendcomments*sendcomments*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls sendemail with sendto, subject and body and returns a PBBoolean. It is one of the
	/// methods with no comp parameter.
	/// </summary>
	[PBFunctionAttribute(@"sendemail", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean sendemail (PBString sendto, PBString subject, PBString body)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= sendto;
		ls_argTypes[0] = (sendto == null)?new PBString().GetType() : ((PBString)sendto).GetType();
		ls_isRef[0] = false;
		ls_args[1]= subject;
		ls_argTypes[1] = (subject == null)?new PBString().GetType() : ((PBString)subject).GetType();
		ls_isRef[1] = false;
		ls_args[2]= body;
		ls_argTypes[2] = (body == null)?new PBString().GetType() : ((PBString)body).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"sendemail([in] s:string sendto, [in] s:string subject, [in] s:string body) return s:boolean sendemailResult@http://tempuri.org/@http://tempuri.org/sendemail*sendemail*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls tmsorderlist with four strings and returns the string result.
	/// </summary>
	[PBFunctionAttribute(@"tmsorderlist", new string []	{@"string", @"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString tmsorderlist (PBString comp, PBString code, PBString page, PBString pagesize)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[4];
		System.Type[] ls_argTypes =new System.Type[4];
		bool[] ls_isRef =new bool[4];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= code;
		ls_argTypes[1] = (code == null)?new PBString().GetType() : ((PBString)code).GetType();
		ls_isRef[1] = false;
		ls_args[2]= page;
		ls_argTypes[2] = (page == null)?new PBString().GetType() : ((PBString)page).GetType();
		ls_isRef[2] = false;
		ls_args[3]= pagesize;
		ls_argTypes[3] = (pagesize == null)?new PBString().GetType() : ((PBString)pagesize).GetType();
		ls_isRef[3] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		_proxy.Invoke(@"tmsorderlist([in] s:string comp, [in] s:string code, [in] s:string page, [in] s:string pagesize) return s:string tmsorderlistResult@http://tempuri.org/@http://tempuri.org/tmsorderlist*tmsorderlist*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	/// <summary>
	/// Calls updateapproval with comp, sales and orderno and returns a PBBoolean.
	/// </summary>
	[PBFunctionAttribute(@"updateapproval", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean updateapproval (PBString comp, PBString sales, PBString orderno)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= sales;
		ls_argTypes[1] = (sales == null)?new PBString().GetType() : ((PBString)sales).GetType();
		ls_isRef[1] = false;
		ls_args[2]= orderno;
		ls_argTypes[2] = (orderno == null)?new PBString().GetType() : ((PBString)orderno).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"updateapproval([in] s:string comp, [in] s:string sales, [in] s:string orderno) return s:boolean updateapprovalResult@http://tempuri.org/@http://tempuri.org/updateapproval*updateapproval*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls validate with three strings and returns a PBBoolean.
	/// </summary>
	[PBFunctionAttribute(@"validate", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean validate (PBString comp, PBString u, PBString p)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= p;
		ls_argTypes[2] = (p == null)?new PBString().GetType() : ((PBString)p).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"validate([in] s:string comp, [in] s:string u, [in] s:string p) return s:boolean validateResult@http://tempuri.org/@http://tempuri.org/validate*validate*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls validate2, with the same parameters and slots as validate but its own descriptor and
	/// result element.
	/// </summary>
	[PBFunctionAttribute(@"validate2", new string []	{@"string", @"string", @"string"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBBoolean validate2 (PBString comp, PBString u, PBString p)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[3];
		System.Type[] ls_argTypes =new System.Type[3];
		bool[] ls_isRef =new bool[3];
		ls_args[0]= comp;
		ls_argTypes[0] = (comp == null)?new PBString().GetType() : ((PBString)comp).GetType();
		ls_isRef[0] = false;
		ls_args[1]= u;
		ls_argTypes[1] = (u == null)?new PBString().GetType() : ((PBString)u).GetType();
		ls_isRef[1] = false;
		ls_args[2]= p;
		ls_argTypes[2] = (p == null)?new PBString().GetType() : ((PBString)p).GetType();
		ls_isRef[2] = false;
		IPBValue ls_retVal = (IPBValue)new PBBoolean();
		_proxy.Invoke(@"validate2([in] s:string comp, [in] s:string u, [in] s:string p) return s:boolean validate2Result@http://tempuri.org/@http://tempuri.org/validate2*validate2*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBBoolean));
		return (PBBoolean)ls_retVal;
	}
	/// <summary>
	/// Calls wf_data with a string and a PBLong and returns the string result. It is the only
	/// operation here with a non-string parameter, and the only one whose second type slot falls
	/// back to PBLong.
	/// </summary>
	[PBFunctionAttribute(@"wf_data", new string []	{@"string", @"long"}, PBModifier.PUBLIC, PBFunctionType.PBMETHOD)]
	public virtual PBString wf_data (PBString ls_data, PBLong ls_col)
	{
		Sybase.PowerBuilder.IPBValue[] ls_args =new Sybase.PowerBuilder.IPBValue[2];
		System.Type[] ls_argTypes =new System.Type[2];
		bool[] ls_isRef =new bool[2];
		ls_args[0]= ls_data;
		ls_argTypes[0] = (ls_data == null)?new PBString().GetType() : ((PBString)ls_data).GetType();
		ls_isRef[0] = false;
		// The explicit cast stores the PBLong through IPBValue, the element type of the argument
		// array.
		ls_args[1]= (IPBValue)ls_col;
		// Casting to object forces a plain reference comparison, so the null test works even if
		// PBLong defines its own equality operators. A null ls_col gets the PBLong type in its
		// slot.
		ls_argTypes[1] = ((object)ls_col == null)?new PBLong().GetType() : ((PBLong)ls_col).GetType();
		ls_isRef[1] = false;
		IPBValue ls_retVal = (IPBValue)new PBString();
		// The descriptor types ls_col as s:int, while the PowerBuilder signature in the attribute
		// above lists long.
		_proxy.Invoke(@"wf_data([in] s:string ls_data, [in] s:int ls_col) return s:string wf_dataResult@http://tempuri.org/@http://tempuri.org/wf_data*wf_data*http://tempuri.org/", ls_args, ls_argTypes, ls_isRef, ref ls_retVal, typeof (PBString));
		return (PBString)ls_retVal;
	}
	private void _init ()
	{
	}
	/// <summary>
	/// Calls the base constructor first, then assigns every namespace string, the endpoint, and for
	/// each operation pair its element-description string followed by its message object.
	/// </summary>
	public c__mywsn_webservicesoap () : base()
	{
		// Each assignment creates a new PBString from the same literal that the field's attribute
		// carries as initial-value text.
		this.xmlns = new Sybase.PowerBuilder.PBString(@"");
		this.tm = new Sybase.PowerBuilder.PBString(@"http://microsoft.com/wsdl/mime/textMatching/");
		this.soapenc = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/soap/encoding/");
		this.wsdl = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/wsdl/");
		this.http = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/wsdl/http/");
		this.mime = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/wsdl/mime/");
		this.soap = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/wsdl/soap/");
		this.soap12 = new Sybase.PowerBuilder.PBString(@"http://schemas.xmlsoap.org/wsdl/soap12/");
		this.tns = new Sybase.PowerBuilder.PBString(@"http://tempuri.org/");
		this.s = new Sybase.PowerBuilder.PBString(@"http://www.w3.org/2001/XMLSchema");
		this.pb__targetnamespace = new Sybase.PowerBuilder.PBString(@"http://tempuri.org/");
		this.bindingstyle = new Sybase.PowerBuilder.PBString(@"");
		// Only this assignment gives the endpoint field its value; no method changes it later.
		this.endpoint = new Sybase.PowerBuilder.PBString(@"http://webservice.example/Service1/n_webservice.asmx");
		this.@__tns__customerlistbysales = new Sybase.PowerBuilder.PBString(@"customerlistbysales(s:string comp,s:string sales,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		// Each message object comes from CreateInstance on the session returned by
		// PBSessionBase.GetCurrentSession, cast to IPBSession and then to the concrete type.
		// Building this class therefore needs a current session, and an exception from any of
		// these calls aborts construction.
		this.i__tns__customerlistbysales = (c__tns__customerlistbysales)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__customerlistbysales));
		this.__tns__customerlistbysales2 = new Sybase.PowerBuilder.PBString(@"customerlistbysales2(s:string comp,s:string sales,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__customerlistbysales2 = (c__tns__customerlistbysales2)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__customerlistbysales2));
		this.__tns__f_getcusinf = new Sybase.PowerBuilder.PBString(@"f_getcusinf(s:string as_comp,s:string as_cuscode,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED");
		this.i__tns__f_getcusinf = (c__tns__f_getcusinf)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__f_getcusinf));
		// The response element string and its message object are the only response pair the
		// constructor creates.
		this.__tns__f_getcusinfresponse = new Sybase.PowerBuilder.PBString(@"f_getcusinfResponse(s:boolean f_getcusinfResult,s:string as_sales,s:string as_dept,s:string as_ccy,s:string as_cusname)@tns#YES_QUALIFIED");
		this.i__tns__f_getcusinfresponse = (c__tns__f_getcusinfresponse)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__f_getcusinfresponse));
		this.__tns__history = new Sybase.PowerBuilder.PBString(@"history(s:string comp,s:string u,s:string s,s:string e)@tns#YES_QUALIFIED");
		this.i__tns__history = (c__tns__history)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__history));
		// The mixed-case insertCargoInfo text is kept exactly as in the field's attribute.
		this.__tns__insertcargoinfo = new Sybase.PowerBuilder.PBString(@"insertCargoInfo(s:string cname,s:string cnum)@tns#YES_QUALIFIED");
		this.i__tns__insertcargoinfo = (c__tns__insertcargoinfo)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__insertcargoinfo));
		this.__tns__insertinvoice = new Sybase.PowerBuilder.PBString(@"insertinvoice(s:string comp,s:string u,s:string amount,s:string discount,s:string delivery,s:string remark,s:string cc,s:string orderno,s:string str)@tns#YES_QUALIFIED");
		this.i__tns__insertinvoice = (c__tns__insertinvoice)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__insertinvoice));
		this.__tns__insertshopping = new Sybase.PowerBuilder.PBString(@"insertshopping(s:string comp,s:string u,s:string code,s:string name,s:string desc,s:string qty,s:string price,s:string art)@tns#YES_QUALIFIED");
		this.i__tns__insertshopping = (c__tns__insertshopping)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__insertshopping));
		this.__tns__issales = new Sybase.PowerBuilder.PBString(@"issales(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED");
		this.i__tns__issales = (c__tns__issales)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__issales));
		this.__tns__loadcommentsdetail = new Sybase.PowerBuilder.PBString(@"loadcommentsdetail(s:string comp,s:string gid)@tns#YES_QUALIFIED");
		this.i__tns__loadcommentsdetail = (c__tns__loadcommentsdetail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__loadcommentsdetail));
		this.__tns__loadcommentsheader = new Sybase.PowerBuilder.PBString(@"loadcommentsheader(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__loadcommentsheader = (c__tns__loadcommentsheader)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__loadcommentsheader));
		this.__tns__loadorderdetailbyorderno = new Sybase.PowerBuilder.PBString(@"loadorderdetailbyorderno(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__loadorderdetailbyorderno = (c__tns__loadorderdetailbyorderno)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__loadorderdetailbyorderno));
		this.__tns__orderhistorybycuscode = new Sybase.PowerBuilder.PBString(@"orderhistorybycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__orderhistorybycuscode = (c__tns__orderhistorybycuscode)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__orderhistorybycuscode));
		this.__tns__orderhistorybysales = new Sybase.PowerBuilder.PBString(@"orderhistorybysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__orderhistorybysales = (c__tns__orderhistorybysales)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__orderhistorybysales));
		this.__tns__orderpendingbycuscode = new Sybase.PowerBuilder.PBString(@"orderpendingbycuscode(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__orderpendingbycuscode = (c__tns__orderpendingbycuscode)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__orderpendingbycuscode));
		this.__tns__orderpendingbysales = new Sybase.PowerBuilder.PBString(@"orderpendingbysales(s:string comp,s:string sales,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__orderpendingbysales = (c__tns__orderpendingbysales)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__orderpendingbysales));
		this.__tns__searchcustomer = new Sybase.PowerBuilder.PBString(@"searchcustomer(s:string comp,s:string u,s:string name)@tns#YES_QUALIFIED");
		this.i__tns__searchcustomer = (c__tns__searchcustomer)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__searchcustomer));
		this.__tns__searchhistory = new Sybase.PowerBuilder.PBString(@"searchhistory(s:string comp,s:string u,s:string s,s:string e,s:string code)@tns#YES_QUALIFIED");
		this.i__tns__searchhistory = (c__tns__searchhistory)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__searchhistory));
		this.__tns__searchproduct = new Sybase.PowerBuilder.PBString(@"searchproduct(s:string comp,s:string code)@tns#YES_QUALIFIED");
		this.i__tns__searchproduct = (c__tns__searchproduct)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__searchproduct));
		this.__tns__searchproductbycode = new Sybase.PowerBuilder.PBString(@"searchproductbycode(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__searchproductbycode = (c__tns__searchproductbycode)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__searchproductbycode));
		this.__tns__searchproductbyname = new Sybase.PowerBuilder.PBString(@"searchproductbyname(s:string comp,s:string desc,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__searchproductbyname = (c__tns__searchproductbyname)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__searchproductbyname));
		this.__tns__selectallcustomer = new Sybase.PowerBuilder.PBString(@"selectallcustomer(s:string comp,s:string u)@tns#YES_QUALIFIED");
		this.i__tns__selectallcustomer = (c__tns__selectallcustomer)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selectallcustomer));
		this.__tns__selectallproductbypage = new Sybase.PowerBuilder.PBString(@"selectallproductbypage(s:string comp,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__selectallproductbypage = (c__tns__selectallproductbypage)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selectallproductbypage));
		this.__tns__selectalltype02 = new Sybase.PowerBuilder.PBString(@"selectalltype02(s:string comp,s:string type03)@tns#YES_QUALIFIED");
		this.i__tns__selectalltype02 = (c__tns__selectalltype02)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selectalltype02));
		this.__tns__selectbuyproductbypage = new Sybase.PowerBuilder.PBString(@"selectbuyproductbypage(s:string comp,s:string c,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__selectbuyproductbypage = (c__tns__selectbuyproductbypage)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selectbuyproductbypage));
		this.__tns__selectshopping = new Sybase.PowerBuilder.PBString(@"selectshopping(s:string comp,s:string u)@tns#YES_QUALIFIED");
		this.i__tns__selectshopping = (c__tns__selectshopping)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selectshopping));
		this.__tns__selecttypeproductbypage = new Sybase.PowerBuilder.PBString(@"selecttypeproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__selecttypeproductbypage = (c__tns__selecttypeproductbypage)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selecttypeproductbypage));
		this.__tns__selecttypeunitproductbypage = new Sybase.PowerBuilder.PBString(@"selecttypeunitproductbypage(s:string comp,s:string type03,s:string type02,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__selecttypeunitproductbypage = (c__tns__selecttypeunitproductbypage)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__selecttypeunitproductbypage));
		this.__tns__sendcomments = new Sybase.PowerBuilder.PBString(@"sendcomments(s:string comp,s:string u,s:string comments)@tns#YES_QUALIFIED");
		this.i__tns__sendcomments = (c__tns__sendcomments)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__sendcomments));
		this.__tns__sendemail = new Sybase.PowerBuilder.PBString(@"sendemail(s:string sendto,s:string subject,s:string body)@tns#YES_QUALIFIED");
		this.i__tns__sendemail = (c__tns__sendemail)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__sendemail));
		this.__tns__tmsorderlist = new Sybase.PowerBuilder.PBString(@"tmsorderlist(s:string comp,s:string code,s:string page,s:string pagesize)@tns#YES_QUALIFIED");
		this.i__tns__tmsorderlist = (c__tns__tmsorderlist)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__tmsorderlist));
		this.__tns__updateapproval = new Sybase.PowerBuilder.PBString(@"updateapproval(s:string comp,s:string sales,s:string orderno)@tns#YES_QUALIFIED");
		this.i__tns__updateapproval = (c__tns__updateapproval)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__updateapproval));
		this.__tns__validate = new Sybase.PowerBuilder.PBString(@"validate(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED");
		this.i__tns__validate = (c__tns__validate)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__validate));
		this.__tns__validate2 = new Sybase.PowerBuilder.PBString(@"validate2(s:string comp,s:string u,s:string p)@tns#YES_QUALIFIED");
		this.i__tns__validate2 = (c__tns__validate2)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__validate2));
		// The wf_data element string types ls_col as s:int, as in the attribute above.
		this.__tns__wf_data = new Sybase.PowerBuilder.PBString(@"wf_data(s:string ls_data,s:int ls_col)@tns#YES_QUALIFIED");
		this.i__tns__wf_data = (c__tns__wf_data)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof (c__tns__wf_data));
		// Runs after every field has its value, so anything it does can rely on all of them being
		// set.
		_init();
	}
} // End of c__mywsn_webservicesoap
