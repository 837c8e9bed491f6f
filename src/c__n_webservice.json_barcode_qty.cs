/*
 * Records scanned barcode quantities against an order and lists which barcodes on an order still
 * have quantity outstanding. Both functions connect through newconnectdb using d and go on only
 * when it returns "1"; otherwise they return "error: " followed by that result. Order quantities
 * are summed from StockIoD by comp_code, order_no and barcode, and captured quantities from
 * TmpCaptureDNStatus by comp_code, dnno and barcode. Capturing adds TmpCaptureDNStatus rows, which
 * lowers the balance the listing reports for that barcode.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBDB = Sybase.PowerBuilder.DB;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns one of three capture messages, or the error text. A capture never takes more than
	/// the outstanding balance for the barcode.
	/// </summary>
	[PBFunction("json_barcode_qty_capture", new string[] {"string", "string", "string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.PublicMemberFunction)]
	public virtual PBString json_barcode_qty_capture(PBString d, PBString comp, PBString u, PBString p, PBString nos, PBString bc, PBString qty)
	{
		PBString rtnstr = PBString.DefaultValue;
		PBString sql = PBString.DefaultValue;
		PBString ls_output = PBString.DefaultValue;
		PBString data = PBString.DefaultValue;
		PBLong idecimal = PBLong.DefaultValue;
		PBDataStore ds_header = default(PBDataStore);
		PBLong ll_row = PBLong.DefaultValue;
		PBLong recordqty = PBLong.DefaultValue;
		PBLong captureqty = PBLong.DefaultValue;
		PBLong balqty = PBLong.DefaultValue;

		ds_header = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		// A null, blank, zero or negative quantity is treated as a single scan of 1.
		if (PBSystemFunctions.IsNull(qty) || PBSystemFunctions.Trim(qty) == "" || PBSystemFunctions.Long(PBSystemFunctions.Trim(qty)) <= (PBLong)(0))
		{
			qty = "1";
		}
		rtnstr = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		if (rtnstr == "1")
		{

 //check capture qty
			IPBValue[] recordoutput = new IPBValue[] {(IPBValue)(object)recordqty};
			IntPtr RuntimeContext = ((PBSessionBase)PBSession.CurrentSession).RTThis;
			// Total already captured for this company, order and barcode, read into recordqty
			// through the output array.
			PBDB.PBSQL.Select(RuntimeContext, new PBDB.DBStatement(new PBDB.DBStatement(new string[] {"select sum (isnull (qty,0)) from TmpCaptureDNStatus with (nolock)" + 
"where comp_code = ", " and dnno = ", " and barcode = ", " "}, new IPBValue[] {comp, nos, bc}), new PBDB.DBOutputVarInfo[] {new PBDB.DBOutputVarInfo(false)}), new IPBValue[] {comp, nos, bc}, recordoutput, new PBDataType[] {PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca);
			recordqty = (PBLong)(object)recordoutput[0];
			// SUM yields null when there are no matching rows, so null and non-positive totals
			// both become 0.
			if (PBSystemFunctions.IsNull(recordqty) || recordqty <= (PBLong)(0))
			{
				recordqty = (PBLong)(0);
			}

			IPBValue[] captureoutput = new IPBValue[] {(IPBValue)(object)captureqty};
			RuntimeContext = ((PBSessionBase)PBSession.CurrentSession).RTThis;
			// Despite its name, captureqty receives the total ordered quantity from StockIoD for
			// the same company, order and barcode.
			PBDB.PBSQL.Select(RuntimeContext, new PBDB.DBStatement(new PBDB.DBStatement(new string[] {"select sum (isnull (qty,0)) from StockIoD with (nolock)" + 
"where comp_code = ", " and order_no = ", " and barcode = ", " "}, new IPBValue[] {comp, nos, bc}), new PBDB.DBOutputVarInfo[] {new PBDB.DBOutputVarInfo(false)}), new IPBValue[] {comp, nos, bc}, captureoutput, new PBDataType[] {PBDataType.Long}, c__webservice.GetCurrentApplication().sqlca);
			captureqty = (PBLong)(object)captureoutput[0];
			if (PBSystemFunctions.IsNull(captureqty) || captureqty <= (PBLong)(0))
			{
				captureqty = (PBLong)(0);
			}
			// The outstanding balance is ordered minus captured. For example, 10 ordered and 7
			// captured gives 3.
			balqty = captureqty - recordqty;
			// A barcode with nothing outstanding gets no new row.
			if (balqty <= (PBLong)(0))
			{
				balqty -= PBSystemFunctions.Long(qty);
				rtnstr = "This barcode already capture done";
			}
			else
			{
				if (PBSystemFunctions.IsNull(qty) || PBSystemFunctions.Trim(qty) == "" || PBSystemFunctions.Long(PBSystemFunctions.Trim(qty)) <= (PBLong)(0))
				{
					qty = "1";
				}
				// With a balance of 3, a qty of 2 is inserted in full and returns "Capture OK". A
				// qty of 5 falls to the else branch, which inserts only 3.
				if (balqty >= PBSystemFunctions.Long(qty))
				{
					IntPtr RuntimeContext1 = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					// Values map to Comp_Code=comp, DNNo=nos, GRNID=bc, BIN='A', barcode=bc,
					// qty=qty and createuser=u, with the database clock as createdatetime.
					PBDB.PBSQL.Insert(RuntimeContext1, (new PBDB.DBStatement(new string[] {"insert into TmpCaptureDNStatus (Comp_Code,DNNo,GRNID,BIN,barcode,qty,createuser,createdatetime)" + 
"values (", ",", ",", ",'A',", ",", ",", ",getdate ())"}, new IPBValue[] {comp, nos, bc, bc, qty, u})), new IPBValue[] {comp, nos, bc, bc, qty, u}, c__webservice.GetCurrentApplication().sqlca);

					balqty -= PBSystemFunctions.Long(qty);

					rtnstr = "Capture OK";
				}
				else
				{
 //create capture
					IntPtr RuntimeContext1 = ((PBSessionBase)PBSession.CurrentSession).RTThis;
					// Inserts only the remaining balance, so the captured total reaches the
					// ordered total exactly and later scans hit the "already capture done" branch.
					PBDB.PBSQL.Insert(RuntimeContext1, (new PBDB.DBStatement(new string[] {"insert into TmpCaptureDNStatus (Comp_Code,DNNo,GRNID,BIN,barcode,qty,createuser,createdatetime)" + 
"values (", ",", ",", ",'A',", ",", ",", ",getdate ())"}, new IPBValue[] {comp, nos, bc, bc, (IPBValue)(object)balqty, u})), new IPBValue[] {comp, nos, bc, bc, (IPBValue)(object)balqty, u}, c__webservice.GetCurrentApplication().sqlca);

					balqty -= balqty;
					rtnstr = "This barcode capture done";
				}
			}
		}
		else
		{
			rtnstr = "error: " + rtnstr;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(ds_header);
		return rtnstr;
	}

	/// <summary>
	/// Returns the outstanding barcodes for order nos as JSON, "nodata: " followed by the connect
	/// result, or "error: " followed by it.
	/// </summary>
	[PBFunction("json_get_dn_barcode", new string[] {"string", "string", "string", "string", "string"}, PBModifier.Public, PBFunctionType.PublicMemberFunction)]
	public virtual PBString json_get_dn_barcode(PBString d, PBString comp, PBString u, PBString p, PBString nos)
	{
		PBString rtnstr = PBString.DefaultValue;
		PBString sql = PBString.DefaultValue;
		PBString ls_output = PBString.DefaultValue;
		PBString data = PBString.DefaultValue;
		PBLong idecimal = PBLong.DefaultValue;
		PBDataStore ds_header = default(PBDataStore);
		PBLong ll_row = PBLong.DefaultValue;

		ds_header = (PBDataStore)CreateInstance(typeof(PBDataStore), new object[0]);
		rtnstr = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);

		// Company and order values are passed through of_sqlescape before being placed inside
		// quoted literals. Rows whose balance is non-zero are kept, including negative balances
		// where more was captured than ordered.
		sql = " select a.barcode as barcode,isnull(a.qty,0) - isnull(b.captureqty,0) as balqty " +
			" from (select comp_code,order_no,barcode,isnull(SUM(qty),0) as qty from StockIoD with (nolock) where comp_code='" + of_sqlescape(comp) + "' group by comp_code,order_no,barcode) a " +
			" left join (select comp_code,dnno,barcode,isnull(SUM(qty),0) as captureqty from TmpCaptureDNStatus with (nolock) where Comp_Code='" + of_sqlescape(comp) + "' group by comp_code,dnno,barcode ) b " +
			" on a.Comp_code=b.Comp_Code and a.Order_NO=b.DNNo and a.BarCode=b.barcode " +
			" where a.Comp_code='" + of_sqlescape(comp) + "' and a.Order_NO='" + of_sqlescape(nos) + "' and isnull(a.qty,0) - isnull(b.captureqty,0)<>0 " +
			" order by a.comp_code,a.order_no,a.barcode ";

		if (rtnstr == "1")
		{
			// Builds grid DataWindow syntax from the query text and creates the datastore from it.
			// SyntaxFromSQL reports its error text through data.
			ds_header.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(sql, "style(type=grid),column(font.facename='arial',font.size=60))", ref data));
			// The transaction must be set before Retrieve can run against the connected database.
			ds_header.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_row = ds_header.Retrieve();
			// Retrieve returns -1 on failure, so both a failure and an empty result take the
			// "nodata: " branch, where rtnstr still holds "1".
			if (ll_row > (PBLong)(0))
			{
				rtnstr = add_jsondata(ds_header);
			}
			else
			{
				rtnstr = "nodata: " + rtnstr;
			}
		}
		else
		{
			rtnstr = "error: " + rtnstr;
		}
		((IPBSession)PBSession.CurrentSession).DestroyObject(ds_header);
		return rtnstr;
	}


}
