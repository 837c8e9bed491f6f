/*
 * Generates the next document number for a company code and document type, or returns an empty
 * string when it cannot. It first passes the shared application transaction, together with d, to
 * the connection call. It then reads the company's beginning period year and loads the numbering
 * rule (prefix, date format, digit count, seed number) from msautono, matched either by the type
 * key or by a global prefix setting. The head is the prefix plus d_dt formatted with the rule's
 * date format. A type-specific table supplies the highest stored number of the right length under
 * that head, which is incremented, checked against an all-nines cap and a duplicate count, then
 * written to SyLastOrderNo and returned.
 */
using System;
using PB = global::Sybase.PowerBuilder;

public partial class c__n_webservice : PB.PBNonVisualObject
{
	/// <summary>
	/// Exposed to PowerBuilder as a public function taking three strings and a datetime. d goes
	/// only to the connection call, and c is bound as comp_code in every query. as_key picks the
	/// type branches and is stored as type01. d_dt supplies both the date part of the head and
	/// Crt_Date on inserts.
	/// </summary>
	[PB.PBFunctionAttribute("getautono", new string[]{"string","string","string","datetime"}, PB.PBModifier.Public, PB.PBFunctionType.Function)]
	public virtual PB.PBString getautono(PB.PBString d,PB.PBString c,PB.PBString as_key,PB.PBDateTime d_dt)
	{
		// Holds the Module column read from msautono, but is overwritten with as_key before any
		// later use.
		PB.PBString ls_module = PB.PBString.DefaultValue;
		PB.PBString ls_notype = PB.PBString.DefaultValue;
		PB.PBString ls_description = PB.PBString.DefaultValue;
		PB.PBString ls_prefix = PB.PBString.DefaultValue;
		PB.PBString ls_dateformat = PB.PBString.DefaultValue;
		// Width of the running-number part of the result. It sets the zero padding, the
		// exact-length filter on stored numbers, and how many trailing characters are parsed back
		// as a number.
		PB.PBLong ll_digits = PB.PBLong.DefaultValue;
		PB.PBLong ll_lastno = PB.PBLong.DefaultValue;
		// Period year used to pick the msautono rule row for this company.
		PB.PBLong ll_yperd = PB.PBLong.DefaultValue;
		PB.PBLong ll_frommperd = PB.PBLong.DefaultValue;
		PB.PBLong ll_tomperd = PB.PBLong.DefaultValue;
		// Global override: when non-blank, the numbering rule is looked up by this prefix instead
		// of by the type key.
		PB.PBString ls_setprefix = PB.PBString.DefaultValue;
		// Fixed leading part of every number produced in this call: the prefix plus the formatted
		// date, or just the prefix when no date format is set (prefix PO with no format gives head
		// PO).
		PB.PBString ls_head = PB.PBString.DefaultValue;
		// First holds the highest stored number found for this type. On the increment path it is
		// then reused to hold only the new digit suffix. The final insert checks whether it is
		// empty to tell a first number from a follow-on one.
		PB.PBString ls_maxno = PB.PBString.DefaultValue;
		PB.PBString ls_like = PB.PBString.DefaultValue;
		PB.PBString ls_firstno = PB.PBString.DefaultValue;
		PB.PBString ls_newno = PB.PBString.DefaultValue;
		// Name of the global setting that may allow the all-nines value; only types in the five
		// groups chosen below get a name here.
		PB.PBString ls_envkey = PB.PBString.DefaultValue;
		// Exact length a stored number must have to count as part of this rule's sequence: head
		// length plus digit count.
		PB.PBLong ll_length = PB.PBLong.DefaultValue;
		// Number of rows that already hold the candidate; a value above zero makes the method
		// return empty.
		PB.PBLong ll_count = PB.PBLong.DefaultValue;
		PB.PBString ls_type = PB.PBString.DefaultValue;
		// Scratch array for each SELECT. It is built from the current variables, filled by
		// PBSQL.Select and unpacked by index, so its order must match the column list and the
		// data-type array.
		PB.IPBValue[] lv_out;
		// Every statement below runs on this one application-wide sqlca object, passed by
		// reference with d, so this call has to come before all of them.
		this.newconnectdb<PB.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca,d);
		lv_out = new PB.IPBValue[]{ll_yperd};
		// Takes yperd from the first msperd row returned for company c with beginning = 1; c is
		// bound between the two text pieces of the statement.
		PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select top (1)msperd.yperd     from msperd with (nolock)   WHERE (msperd.comp_code = ",")AND    (msperd.beginning = 1)"},new PB.IPBValue[]{c}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
		ll_yperd = (PB.PBLong)lv_out[0];
		// No row, a null, or a year of zero or less falls back to the current calendar year from
		// Today(), so the rule lookup always has a year to match.
		if(PB.PBSystemFunctions.IsNull(ll_yperd) || ll_yperd <= new PB.PBInt(0))
		{
			ll_yperd = PB.PBSystemFunctions.Year(PB.PBSystemFunctions.Today());
		}
		lv_out = new PB.IPBValue[]{ls_setprefix};
		// Reads the single GlobalEnvir value named SYVIZOAppAutoGetNoPrefix; this statement binds
		// no parameters.
		PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select TVarchar255  from GlobalEnvir with (nolock)where Name ='SYVIZOAppAutoGetNoPrefix' "},null),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),null,lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		ls_setprefix = (PB.PBString)lv_out[0];
		// A null or blank (after Trim) setting means no override, so the rule is found by company,
		// year and Module = as_key. Otherwise it is found by company, year and Prefix = the
		// setting, and as_key plays no part in choosing the rule.
		if(PB.PBSystemFunctions.IsNull(ls_setprefix) || PB.PBSystemFunctions.Trim(ls_setprefix) == new PB.PBString(""))
		{
			// The nine output variables and the nine data types must stay in the same order as the
			// nine selected columns.
			lv_out = new PB.IPBValue[]{ll_frommperd,ll_tomperd,ls_module,ls_notype,ls_prefix,ll_digits,ls_dateformat,ll_lastno,ls_description};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select frommperd,   tomperd,   modules,   notype,   prefix,   digits,   dateformat,   lastno,   description     from msautono with (nolock)   WHERE (comp_code = ",")AND    (yperd = ",")AND    (Module = ",")   "},new PB.IPBValue[]{c,ll_yperd,as_key}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_yperd,as_key},lv_out,new PB.PBDataType[]{PB.PBDataType.Long,PB.PBDataType.Long,PB.PBDataType.String,PB.PBDataType.String,PB.PBDataType.String,PB.PBDataType.Long,PB.PBDataType.String,PB.PBDataType.Long,PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		}
		else
		{
			lv_out = new PB.IPBValue[]{ll_frommperd,ll_tomperd,ls_module,ls_notype,ls_prefix,ll_digits,ls_dateformat,ll_lastno,ls_description};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select frommperd,   tomperd,   modules,   notype,   prefix,   digits,   dateformat,   lastno,   description     from msautono with (nolock)   WHERE (comp_code = ",")AND    (yperd = ",")AND    (Prefix = ",")   "},new PB.IPBValue[]{c,ll_yperd,ls_setprefix}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false),new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_yperd,ls_setprefix},lv_out,new PB.PBDataType[]{PB.PBDataType.Long,PB.PBDataType.Long,PB.PBDataType.String,PB.PBDataType.String,PB.PBDataType.String,PB.PBDataType.Long,PB.PBDataType.String,PB.PBDataType.Long,PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
		}
		// Unpacks the rule columns by position. Both lookup branches fill lv_out in the same
		// layout, so this serves either one.
		ll_frommperd = (PB.PBLong)lv_out[0];
		ll_tomperd = (PB.PBLong)lv_out[1];
		ls_module = (PB.PBString)lv_out[2];
		ls_notype = (PB.PBString)lv_out[3];
		ls_prefix = (PB.PBString)lv_out[4];
		ll_digits = (PB.PBLong)lv_out[5];
		ls_dateformat = (PB.PBString)lv_out[6];
		ll_lastno = (PB.PBLong)lv_out[7];
		ls_description = (PB.PBString)lv_out[8];
		// A null prefix becomes empty, because concatenating a null string in PowerBuilder yields
		// null and would null the whole head.
		if(PB.PBSystemFunctions.IsNull(ls_prefix))
		{
			ls_prefix = new PB.PBString("");
		}
		// A null or zero seed becomes 1, so a new sequence starts at ...0001. lastno is only used
		// to build the first number and is never written back here.
		if(PB.PBSystemFunctions.IsNull(ll_lastno) || ll_lastno == new PB.PBInt(0))
		{
			ll_lastno = new PB.PBInt(1);
		}
		// With no date format the head is just the prefix. Every named format and the final else
		// do the same thing, prefix plus String(d_dt, format), so any format string stored in
		// msautono is passed straight to String.
		if(PB.PBSystemFunctions.IsNull(ls_dateformat) || ls_dateformat == new PB.PBString(""))
		{
			ls_head = ls_prefix;
		}
		else
		if(ls_dateformat == new PB.PBString("YYMM"))
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		else
		if(ls_dateformat == new PB.PBString("YYMMDD"))
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		else
		if(ls_dateformat == new PB.PBString("DDMMYY"))
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		else
		if(ls_dateformat == new PB.PBString("MMDDYY"))
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		else
		if(ls_dateformat == new PB.PBString("YYYY"))
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		else
		{
			ls_head = ls_prefix+PB.PBSystemFunctions.String(d_dt,ls_dateformat);
		}
		// Builds the first number of the sequence: lastno is padded with fifteen zeros and cut to
		// the rightmost ll_digits characters. With head PO, lastno 1 and digits 4, the padded
		// string 0000000000000001 becomes 0001, giving PO0001.
		ls_firstno = ls_head+PB.PBSystemFunctions.Right(new PB.PBString("000000000000000")+PB.PBSystemFunctions.String(ll_lastno),ll_digits);
		// With head PO and 4 digits, ll_length is 2 + 4 = 6, so only stored numbers exactly six
		// characters long are considered.
		ll_length = PB.PBSystemFunctions.Len(ls_head);
		ll_length = ll_length+ll_digits;
		// LIKE pattern for numbers starting with the head; with head PO it is PO%, and the %
		// matches whatever follows the head.
		ls_like = ls_head+new PB.PBString("%");
		// From here the type key replaces the Module column read from msautono. Branch selection,
		// the type01 filters and every insert and update therefore use as_key exactly as passed.
		ls_module = as_key;
		// Upper-casing makes type matching case-insensitive, so inv and INV land in the same
		// group.
		ls_type = PB.PBSystemFunctions.Upper(ls_module);
		// Chooses which MultiDigitAutoNo setting may allow the all-nines number. Sales-side,
		// purchase-side, PO, sales-order and quotation types each map to one key; any other type
		// leaves ls_envkey at its initial value.
		if(ls_type == new PB.PBString("INV") || ls_type == new PB.PBString("SINV") || ls_type == new PB.PBString("ARINV") || ls_type == new PB.PBString("SADV") || ls_type == new PB.PBString("RSNOTE") || ls_type == new PB.PBString("MA") || ls_type == new PB.PBString("SDE") || ls_type == new PB.PBString("DRNOTE"))
		{
			ls_envkey = new PB.PBString("MultiDigitAutoNoSI");
		}
		else
		if(ls_type == new PB.PBString("PINV") || ls_type == new PB.PBString("APINV") || ls_type == new PB.PBString("CRNOTE") || ls_type == new PB.PBString("PDE"))
		{
			ls_envkey = new PB.PBString("MultiDigitAutoNoPI");
		}
		else
		if(ls_type == new PB.PBString("PO"))
		{
			ls_envkey = new PB.PBString("MultiDigitAutoNoPO");
		}
		else
		if(ls_type == new PB.PBString("SO") || ls_type == new PB.PBString("OTHERSO") || ls_type == new PB.PBString("SC"))
		{
			ls_envkey = new PB.PBString("MultiDigitAutoNoSO");
		}
		else
		if(ls_type == new PB.PBString("QUOTATION") || ls_type == new PB.PBString("QUTA") || ls_type == new PB.PBString("QUOT") || ls_type == new PB.PBString("QOT"))
		{
			ls_envkey = new PB.PBString("MultiDigitAutoNoQ");
		}
		// One branch per type group reads MAX of that group's number column for company c, limited
		// to exactly ll_length characters. When the head is non-empty, the LIKE pattern is also
		// applied so numbers under other prefixes or dates are skipped. A type that matches no
		// branch leaves ls_maxno at its initial value, which leads to the first-number path.
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("VCHR_AP") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("VCHR_AR") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("VCHR_GL") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SETL_AP") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SETL_AR"))
		{
			// The five voucher and settlement types read glvchr_h.vchr_no with no type filter, so
			// they share one sequence per company and length.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select max (vchr_no) from glvchr_h with (nolock)   WHERE (comp_code = ",")AND (len (vchr_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select max (vchr_no) from glvchr_h with (nolock)   WHERE (comp_code = ",")AND (len (vchr_no)= ",")   and (vchr_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("INTERFACE"))
		{
			// INTERFACE also reads glvchr_h.vchr_no, drawing from the same pool as the voucher
			// types.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select max (vchr_no) from glvchr_h with (nolock)   WHERE (comp_code = ",")AND (len (vchr_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select max (vchr_no) from glvchr_h with (nolock)   WHERE (comp_code = ",")AND (len (vchr_no)= ",")   and (vchr_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("QUOTATION") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("QUTA") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("QUOT") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("QOT"))
		{
			// All four quotation spellings read StkQuotationH.Order_no without a type filter and
			// share one sequence.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkQuotationH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkQuotationH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SHIP"))
		{
			// SHIP takes its numbers from the job_type column of jobinf.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (job_type) from jobinf with (nolock)   WHERE (comp_code = ",")AND (len (job_type)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (job_type) from jobinf with (nolock)   WHERE (comp_code = ",")AND (len (job_type)= ",")   and (job_type like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PO"))
		{
			// PO reads StkPurchersOrderH.Order_no by company and length, with no type filter.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkPurchersOrderH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkPurchersOrderH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("OTHERSO"))
		{
			// OTHERSO first reads SyLastOrderNo for this company and type key. On this path the
			// LIKE filter is applied too, and with an empty head the pattern is just %.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				// SyLastOrderNo acts as the recorded last number for this type, so it is consulted
				// before the document table.
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				// When nothing is recorded yet, the lookup falls back to the document table
				// itself, filtered by company, type01 and length.
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkOtherSalesOrderH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					// If the document table held a number, it is recorded in SyLastOrderNo with an
					// empty Crt_By and d_dt as Crt_Date. Later calls then find it in the first
					// query, and the final update has a row to move forward.
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				// This is the same fallback as the empty-head case, except that the document-table
				// read also requires the head pattern.
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkOtherSalesOrderH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SO") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SC"))
		{
			// SO and SC both fall back to StkSalesOrderH. The SyLastOrderNo read, the fallback
			// filter and the seed insert are all keyed by as_key, so each type keeps its own
			// recorded row.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkSalesOrderH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkSalesOrderH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PL") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PK") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PACKING"))
		{
			// PL, PK and PACKING all read StkPackingH.Order_no with no type filter and share one
			// sequence.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkPackingH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkPackingH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("INV") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SINV") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PINV") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("ARINV") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("APINV"))
		{
			// The five invoice types read SyLastOrderNo keyed by as_key and fall back to
			// StkInvoiceH filtered by type01. A found number is seeded into SyLastOrderNo the same
			// way as in the order branches.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkInvoiceH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from SyLastOrderNo    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
				if(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString(""))
				{
					lv_out = new PB.IPBValue[]{ls_maxno};
					PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkInvoiceH    with (nolock)where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
					ls_maxno = (PB.PBString)lv_out[0];
					if(!(PB.PBSystemFunctions.IsNull(ls_maxno) || PB.PBSystemFunctions.Trim(ls_maxno) == new PB.PBString("")))
					{
						PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'',",")"},new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_maxno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
					}
				}
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("DNI") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PRO") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("DNO") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("SRI") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("MGTG") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("MGTR") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("WHT") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PADJ") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PROT") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("RET") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("OSO") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("ORET") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("BF") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("WFBF"))
		{
			// Stock movement types read StockIoH filtered by io_type = as_key, so each type key
			// has its own sequence.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StockIoH with (nolock)   WHERE (comp_code = ",")AND (io_type = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StockIoH with (nolock)   WHERE (comp_code = ",")AND (io_type = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("ASMP") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("DASM"))
		{
			// ASMP and DASM read StkProductionH filtered by type01 = as_key.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkProductionH with (nolock)   WHERE (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkProductionH with (nolock)   WHERE (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("PD") || PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("WFPD"))
		{
			// PD and WFPD read StkInventoryH filtered by PDType = as_key.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkInventoryH with (nolock)   WHERE (comp_code = ",")AND (PDType = ",")and (len (order_no)= ",")"},new PB.IPBValue[]{c,as_key,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				// With a head, this read filters by company, PDType and the LIKE pattern only,
				// with no length condition, so a longer stored number under the same head can be
				// returned as the maximum.
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkInventoryH with (nolock)   WHERE (comp_code = ",")AND (PDType = ",")and (order_no like ",")"},new PB.IPBValue[]{c,as_key,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		else
		if(PB.PBSystemFunctions.Upper(ls_module) == new PB.PBString("TASK"))
		{
			// TASK reads StkTaskH.Order_no by company and length only.
			if(ls_head == new PB.PBString("") || PB.PBSystemFunctions.IsNull(ls_head))
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkTaskH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")"},new PB.IPBValue[]{c,ll_length}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
			else
			{
				lv_out = new PB.IPBValue[]{ls_maxno};
				PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select MAX (Order_no) from StkTaskH with (nolock)   WHERE (comp_code = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{c,ll_length,ls_like}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ll_length,ls_like},lv_out,new PB.PBDataType[]{PB.PBDataType.String},c__webservice.GetCurrentApplication().sqlca);
				ls_maxno = (PB.PBString)lv_out[0];
			}
		}
		// No stored number was found, so the candidate is the first number built from lastno.
		if(PB.PBSystemFunctions.IsNull(ls_maxno) || ls_maxno == new PB.PBString(""))
		{
			ls_newno = ls_firstno;
		}
		else
		{
			// This is a plain string comparison; both values usually share head and length, so it
			// orders by the digit part. A maximum below the seed is lifted to the seed before
			// incrementing. With firstno PO0005 and a stored maximum PO0003, the result is PO0006.
			if(ls_maxno < ls_firstno)
			{
				ls_maxno = ls_firstno;
			}
			// Keeps only the trailing ll_digits characters, converts them with Long, adds one and
			// re-pads to ll_digits. With maximum PO0037 and 4 digits: 0037 becomes 37, then 38,
			// then 0038. From 9999 the sum 10000 is cut back to 0000.
			ls_maxno = PB.PBSystemFunctions.Right(new PB.PBString("00000000000000")+PB.PBSystemFunctions.String(PB.PBSystemFunctions.Long(PB.PBSystemFunctions.Right(ls_maxno,ll_digits))+new PB.PBInt(1)),ll_digits);
			// Checks the incremented value against the cap. Unless the setting named by ls_envkey
			// upper-cases to Y, reaching all nines for the digit width (9999 for 4 digits) returns
			// empty, so that value is not issued under this rule.
			if(!(PB.PBSystemFunctions.Upper((PB.PBString)c__f_get_globalenv.f_get_globalenv(ls_envkey,new PB.PBInt(2))) == new PB.PBString("Y")) && ls_maxno == PB.PBSystemFunctions.Right(new PB.PBString("9999999999999999"),ll_digits))
			{
				return new PB.PBString("");
			}
			// Reassembles the full number as head plus new digits, for example PO plus 0038 gives
			// PO0038.
			ls_newno = ls_head+ls_maxno;
		}
		// A null head, for instance from concatenating a null formatted date, makes the whole
		// number null. Empty is the value returned to the caller for every failure.
		if(PB.PBSystemFunctions.IsNull(ls_newno) || ls_newno == new PB.PBString(""))
		{
			return new PB.PBString("");
		}
		// Duplicate check: each type group counts rows in its own table that hold exactly the
		// candidate. Types with no branch here skip the count, and ll_count keeps its initial
		// value.
		ls_type = PB.PBSystemFunctions.Upper(ls_module);
		if(ls_type == new PB.PBString("INV") || ls_type == new PB.PBString("SINV") || ls_type == new PB.PBString("PINV") || ls_type == new PB.PBString("ARINV") || ls_type == new PB.PBString("APINV"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// Invoice types check SyLastOrderNo, filtered by type01, rather than the invoice
			// header table.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from SyLastOrderNo with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("SADV"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// SADV counts matching rows in StkShippingH for this company and type key.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkShippingH with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("RSNOTE"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkRsNoteH with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("DRNOTE") || ls_type == new PB.PBString("CRNOTE"))
		{
			// Debit and credit notes share StkDrCrNoteH but are separated by type01 = as_key.
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkDrCrNoteH with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("MA"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkMaH with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("SDE") || ls_type == new PB.PBString("PDE"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// SDE and PDE share StkDocEntryH, separated by type01.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkDocEntryH with (nolock)where comp_code = "," and type01 = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("FAX") || ls_type == new PB.PBString("Fax") || ls_type == new PB.PBString("fax"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// FAX counts in MsFax by company and number only.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from MsFax with (nolock)where comp_code = "," and order_no = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("VCHR_AP") || ls_type == new PB.PBString("VCHR_AR") || ls_type == new PB.PBString("VCHR_GL") || ls_type == new PB.PBString("SETL_AP") || ls_type == new PB.PBString("SETL_AR"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// Voucher and settlement types check GlVchrH by company and number, without regard to
			// which of the five types issued it.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (vchr_no) from GlVchrH with (nolock)where comp_code = "," and Vchr_No = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("DNI") || ls_type == new PB.PBString("PRO") || ls_type == new PB.PBString("DNO") || ls_type == new PB.PBString("SRI") || ls_type == new PB.PBString("MGTG") || ls_type == new PB.PBString("MGTR") || ls_type == new PB.PBString("WHT") || ls_type == new PB.PBString("PADJ") || ls_type == new PB.PBString("PROT") || ls_type == new PB.PBString("RET") || ls_type == new PB.PBString("OSO") || ls_type == new PB.PBString("ORET") || ls_type == new PB.PBString("BF") || ls_type == new PB.PBString("WFBF"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// Stock movement types check StockIoH with io_type = as_key, matching the filter used
			// for their maximum read.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StockIoH with (nolock)where comp_code = "," and io_type = "," and order_no = "," "},new PB.IPBValue[]{c,as_key,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,as_key,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("PO"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			// PO, sales-order and quotation checks use their header tables by company and number
			// only, without a type filter.
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkPurchersOrderH with (nolock)where comp_code = "," and order_no = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("SO") || ls_type == new PB.PBString("SC"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkSalesOrderH with (nolock)where comp_code = "," and order_no = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("OTHERSO"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkOtherSalesOrderH with (nolock)where comp_code = "," and order_no = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		else
		if(ls_type == new PB.PBString("QUOTATION") || ls_type == new PB.PBString("QUTA") || ls_type == new PB.PBString("QUOT") || ls_type == new PB.PBString("QOT"))
		{
			lv_out = new PB.IPBValue[]{ll_count};
			PB.DB.PBSQL.Select(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new PB.DB.DBStatement(new string[]{"select count (order_no) from StkQuotationH with (nolock)where comp_code = "," and order_no = "," "},new PB.IPBValue[]{c,ls_newno}),new PB.DB.DBOutputVarInfo[]{new PB.DB.DBOutputVarInfo(false)}),new PB.IPBValue[]{c,ls_newno},lv_out,new PB.PBDataType[]{PB.PBDataType.Long},c__webservice.GetCurrentApplication().sqlca);
			ll_count = (PB.PBLong)lv_out[0];
		}
		// A null or zero count means the candidate is free, so it is recorded and returned. A
		// positive count skips this block, leaving SyLastOrderNo untouched, and the method returns
		// empty.
		if(PB.PBSystemFunctions.IsNull(ll_count) || ll_count <= new PB.PBInt(0))
		{
			// A new SyLastOrderNo row, with a fixed admin creator, is inserted only on the
			// first-number path, where ls_maxno is still empty. On the increment path ls_maxno
			// holds the digit suffix, so no row is added.
			if(PB.PBSystemFunctions.IsNull(ls_maxno) || ls_maxno == new PB.PBString(""))
			{
				PB.DB.PBSQL.Insert(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"insert into SyLastOrderNo (Comp_Code,Order_No,Type01,Crt_By,Crt_Date)VALUES (",",",",",",'admin',",")"},new PB.IPBValue[]{c,ls_newno,ls_module,d_dt}),new PB.IPBValue[]{c,ls_newno,ls_module,d_dt},c__webservice.GetCurrentApplication().sqlca);
			}
			// Moves the recorded number forward: every SyLastOrderNo row for this company and type
			// key with the same length and head pattern gets the new number. Right after the
			// insert above, this just rewrites the new row to the same value. For types whose
			// maximum comes from another table, it touches only rows added here earlier.
			PB.DB.PBSQL.Update(((PB.PBSessionBase)PB.Web.PBSession.CurrentSession).RTThis,new PB.DB.DBStatement(new string[]{"update SyLastOrderNo Set Order_NO = ","    where (comp_code = ",")AND (type01 = ",")AND (len (Order_no)= ",")   and (order_no like ",")"},new PB.IPBValue[]{ls_newno,c,as_key,ll_length,ls_like}),new PB.IPBValue[]{ls_newno,c,as_key,ll_length,ls_like},c__webservice.GetCurrentApplication().sqlca);
			// Returns the same string that was just written to SyLastOrderNo.
			return ls_newno;
		}
		// Reached only when the duplicate check found the candidate already present in the checked
		// table.
		return new PB.PBString("");
	}
}
