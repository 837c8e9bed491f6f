/*
 * Imports order records sent as a JSON array into the ClientOrderImportTL table through the
 * application's shared sqlca transaction. The method checks the company and user, connects using
 * d, and then takes one of two paths. With no JSON it writes a single placeholder row. Otherwise
 * it parses the JSON and walks the application-level datastr array as consecutive 17-value
 * records. Each record is either inserted with a generated reference or used to update an existing
 * row, whose state is looked up first. A failed connection is logged as a row and reported by
 * returning false.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.WinWebDataWindowCommon;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__n_webservice:PBNonVisualObject
	{

	#region Forward Declaration

	#endregion

#region User Events

#endregion

#region Functions

#region Instance Functions



#endregion

#region Public Functions

	[PBFunction("json_webexceljson",new string[]{"string","string","string","string"}, PBModifier.None,PBFunctionType.Public)]
	public virtual PBBoolean json_webexceljson(PBString d,PBString comp,PBString u,PBString jstr){
	c__webservice currentAppl = c__webservice.GetCurrentApplication();
	PBString ls_connect = PBString.DefaultValue;
	PBString err = PBString.DefaultValue;
	PBDateTime today = PBDateTime.DefaultValue;
	PBString ds = PBString.DefaultValue;
	PBString ds_json = PBString.DefaultValue;
	PBLong i = PBLong.DefaultValue;
	PBLong j = PBLong.DefaultValue;
	PBLong k = PBLong.DefaultValue;
	PBString c_ordertype = PBString.DefaultValue;
	PBString c_cusname = PBString.DefaultValue;
	PBString c_addr = PBString.DefaultValue;
	PBString remark = PBString.DefaultValue;
	PBString c_timeperiod = PBString.DefaultValue;
	PBString c_contact = PBString.DefaultValue;
	PBString c_paymentmethod = PBString.DefaultValue;
	PBString c_line = PBString.DefaultValue;
	PBString resp = PBString.DefaultValue;
	PBDecimal qty = new PBDecimal(0);
	PBLong state = PBLong.DefaultValue;
	PBDateTime modifydatetime = PBDateTime.DefaultValue;
	IPBValue[] outvals = null;
	PBDataStore p_json = null;
	c__n_json mjson = null;
	if((bool)(PBSystemFunctions.IsNull(comp) | PBSystemFunctions.Trim(comp) == new PBString(""))){
		return new PBBoolean(false);
	}
	if((bool)(PBSystemFunctions.IsNull(u) | PBSystemFunctions.Trim(u) == new PBString(""))){
		return new PBBoolean(false);
	}
	if((bool)(PBSystemFunctions.IsNull(jstr) | PBSystemFunctions.Trim(jstr) == new PBString(""))){
		jstr = new PBString("");
	}
	// Joins the current date and time. This value stamps the placeholder row and the failure row,
	// and is overwritten for each record by its field 2.
	today = PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now()));
	// Success is signalled only by the returned string, which is checked next against "1" or
	// "Transaction already connected".
	ls_connect = newconnectdb<PBTransaction>(ref currentAppl.sqlca, d);
	if((bool)(ls_connect == new PBString("1") | ls_connect == new PBString("Transaction already connected"))){
		if((bool)(PBSystemFunctions.IsNull(jstr) | PBSystemFunctions.Trim(jstr) == new PBString(""))){
			// With no JSON, one row of fixed literal values stamped with today and u is inserted
			// and committed, so the call is still recorded.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new string[] {
			"insert INTO ClientOrderImportTL (district,orderdate,ordertype,cusname,addr,remark,timeperiod,qty,contact,paymentmethod,line,ref_no,modifyuser,modifydatetime,code,picstring,bigstring)" + 
			"   " + 
			"VALUES (" + 
			"'district',",
			",'ordertype'," + 
			"'cusname'," + 
			"'addr'," + 
			"'remark'," + 
			"'timeperod'," + 
			"1," + 
			"'contact'," + 
			"'paymentmethod'," + 
			"'line'," + 
			"'ref_no',",
			",",
			",'DORLEVEX',",
			",",
			")"
			},new IPBValue[]{
			today,
			u,
			today,
			jstr,
			jstr
			}),new IPBValue[] {
			today,
			u,
			today,
			jstr,
			jstr
			},currentAppl.sqlca);
			PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis,currentAppl.sqlca);
			return new PBBoolean(true);
		}else{
			ds = PBSystemFunctions.Trim(jstr);
			ds_json = PBSystemFunctions.Mid(ds,new PBInt(2),PBSystemFunctions.Len(ds)-new PBInt(2));
			while((bool)!(PBSystemFunctions.Pos(ds_json,new PBString("{}")) <= new PBInt(0))) {
				ds_json = PBSystemFunctions.Replace(ds_json,PBSystemFunctions.Pos(ds_json,new PBString("{}")),PBSystemFunctions.Len(new PBString("{}")),new PBString(" \"\" "));
			}
			// Each empty object "{}" in ds is replaced by a quoted empty string, repeating until
			// Pos finds none, so empty JSON values reach the parser as string values.
			while((bool)!(PBSystemFunctions.Pos(ds,new PBString("{}")) <= new PBInt(0))) {
				ds = PBSystemFunctions.Replace(ds,PBSystemFunctions.Pos(ds,new PBString("{}")),PBSystemFunctions.Len(new PBString("{}")),new PBString(" \"\" "));
			}
			
			// Wrapping the array under the key "presidents" gives the parser an object whose
			// member exportdata can then address by that name.
			ds_json = new PBString("{\"presidents\":") + ds + new PBString("}");
			p_json = (PBDataStore)this.CreateInstance(typeof(PBDataStore), new object[0]);
			mjson = (c__n_json)this.CreateInstance(typeof(c__n_json), new object[0]);
			mjson.parse(ds_json);
			mjson.exportdata(new PBString("presidents"),new PBAny( (PBDataStore)PBSystemFunctions.PBCheckNull(p_json)));
			// j counts the values in currentAppl.datastr, read after the export. p_json and mjson
			// are destroyed right after, so only datastr carries the data onward.
			j = PBSystemFunctions.UpperBound(currentAppl.datastr);
			((Sybase.PowerBuilder.IPBSession)(PBSession.CurrentSession)).DestroyObject(p_json);
			((Sybase.PowerBuilder.IPBSession)(PBSession.CurrentSession)).DestroyObject(mjson);
			if((bool)(PBSystemFunctions.IsNull(j) | j <= new PBInt(0))){
				return new PBBoolean(false);
			}
			// i walks datastr one value at a time, starting at 1.
			i = new PBInt(1);
			while((bool)(i <= j)) {
				// k is i's position within its 17-value record, from 1 to 17. For example, i = 20
				// reduces once to k = 3, and i = 34 reduces once to k = 17.
				if((bool)(i > new PBInt(17))){
					k = i;
					while((bool)!(k <= new PBInt(17))) {
						k -= new PBInt(17);
					}
				}else{
					k = i;
				}
				// At a record's first value (k = 1), i + 12 - k is i + 11, the record's 12th
				// value. If that value is "0", the else branch adds 16 and the loop's +1 lands on
				// the next record's first value: i = 18 checks datastr[29] and jumps to 35.
				// Because of short-circuiting, the lookup happens only when k = 1.
				if(!(bool)(k == new PBInt(1)) || !(bool)((PBString)currentAppl.datastr[i+(new PBInt(12) - k)] == new PBString("0"))){
					// Positions 12 and 15 fall to default and are not stored. Position 17 comes
					// last, so every other field of the record is set before the write.
					switch(k.Value) {
					case 1:
						ds = (PBString)currentAppl.datastr[i];
						break;
					case 2:
						// Field 2 is converted with DateTime and becomes this record's orderdate.
						today = PBSystemFunctions.DateTime((PBString)currentAppl.datastr[i]);
						break;
					case 3:
						c_ordertype = (PBString)currentAppl.datastr[i];
						break;
					case 4:
						c_cusname = (PBString)currentAppl.datastr[i];
						break;
					case 5:
						c_addr = (PBString)currentAppl.datastr[i];
						break;
					case 6:
						remark = (PBString)currentAppl.datastr[i];
						break;
					case 7:
						c_timeperiod = (PBString)currentAppl.datastr[i];
						break;
					case 8:
						// Field 8 is converted from text with Dec, and AssignFrom writes the
						// result into the existing qty decimal.
						qty.AssignFrom(PBSystemFunctions.Dec((PBString)currentAppl.datastr[i]));
						break;
					case 9:
						c_contact = (PBString)currentAppl.datastr[i];
						break;
					case 10:
						c_paymentmethod = (PBString)currentAppl.datastr[i];
						break;
					case 11:
						c_line = (PBString)currentAppl.datastr[i];
						break;
					case 13:
						// In the update branch, the looked-up state is assigned over this value
						// before the update runs.
						state = PBSystemFunctions.Long((PBString)currentAppl.datastr[i]);
						break;
					case 14:
						resp = (PBString)currentAppl.datastr[i];
						break;
					case 16:
						modifydatetime = PBSystemFunctions.DateTime((PBString)currentAppl.datastr[i]);
						break;
					case 17:
						// A blank reference in field 14 marks a new order to insert. Any other
						// value marks an existing row to update.
						if((bool)(PBSystemFunctions.IsNull(resp) | PBSystemFunctions.Trim(resp) == new PBString(""))){
							// The generated reference is "T-" plus formatted timestamp text plus
							// the array index i, so records written in the same second still
							// differ; the first record's reference ends in "17".
							err = new PBString("T-") + PBSystemFunctions.String(PBSystemFunctions.DateTime(PBSystemFunctions.Date(PBSystemFunctions.Today()),PBSystemFunctions.Time(PBSystemFunctions.Now())),new PBString("YYMMDDHHMMSS")) + PBSystemFunctions.String(i);
							// New rows get the generated value as both ref_no and order_no, the
							// fixed code 'DORLEVEX', and null picstring and bigstring.
							PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new string[] {
							"insert into ClientOrderImportTL (comp_code,district,orderdate,ordertype,cusname,addr,remark,timeperiod,qty,contact,paymentmethod,line,ref_no,modifyuser,modifydatetime,code,picstring,bigstring,order_no)" + 
							"   " + 
							"values (",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",",
							",'DORLEVEX',null,null,",
							")"
							},new IPBValue[]{
							comp,
							ds,
							today,
							c_ordertype,
							c_cusname,
							c_addr,
							remark,
							c_timeperiod,
							qty,
							c_contact,
							c_paymentmethod,
							c_line,
							err,
							u,
							modifydatetime,
							err
							}),new IPBValue[] {
							comp,
							ds,
							today,
							c_ordertype,
							c_cusname,
							c_addr,
							remark,
							c_timeperiod,
							qty,
							c_contact,
							c_paymentmethod,
							c_line,
							err,
							u,
							modifydatetime,
							err
							},currentAppl.sqlca);
						}else{
							outvals = new IPBValue[]{
							state,
							err
							};
							// The sales order table is searched first for this company and
							// reference, and its state and order_no are written into state and err
							// through outvals.
							PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[] {
							"select top (1)state,order_no " + 
							" from stksalesorderd with (nolock)" + 
							"where comp_code = ",
							" and ref_no = ",
							" "
							},new IPBValue[]{
							comp,resp}),new DBOutputVarInfo[] {
							new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{
							comp,resp},outvals,new PBDataType[]{
							(PBDataType)8,(PBDataType)10},currentAppl.sqlca);
							state = (PBLong)outvals[0];
							err = (PBString)outvals[1];
							// The import table itself is queried for the same pair only when no
							// order number came back from the sales order table.
							if((bool)(PBSystemFunctions.IsNull(err) | PBSystemFunctions.Trim(err) == new PBString(""))){
								outvals = new IPBValue[]{
								state,
								err
								};
								PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new DBStatement(new string[] {
								"select top (1)state,order_no " + 
								" from ClientOrderImportTL with (nolock)" + 
								"where ref_no = ",
								" and comp_code = ",
								" "
								},new IPBValue[]{
								resp,comp}),new DBOutputVarInfo[] {
								new DBOutputVarInfo(false),new DBOutputVarInfo(false)}),new IPBValue[]{
								resp,comp},outvals,new PBDataType[]{
								(PBDataType)8,(PBDataType)10},currentAppl.sqlca);
								state = (PBLong)outvals[0];
								err = (PBString)outvals[1];
							}
							// The import row matching ref_no and comp_code is overwritten with
							// this record's fields and the looked-up state, and ref_no is set to
							// its own value.
							PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new string[] {
							"update ClientOrderImportTL set district = ",
							",orderdate = ",
							",ordertype = ",
							",cusname = ",
							",addr = ",
							",remark = ",
							",timeperiod = ",
							",   qty = ",
							",contact = ",
							",paymentmethod = ",
							",line = ",
							",modifyuser = ",
							",modifydatetime = ",
							",state = ",
							",code ='DORLEVEX',ref_no = ",
							"    where ref_no = ",
							" and comp_code = ",
							" "
							},new IPBValue[]{
							ds,
							today,
							c_ordertype,
							c_cusname,
							c_addr,
							remark,
							c_timeperiod,
							qty,
							c_contact,
							c_paymentmethod,
							c_line,
							u,
							modifydatetime,
							state,
							resp,
							resp,
							comp
							}),new IPBValue[] {
							ds,
							today,
							c_ordertype,
							c_cusname,
							c_addr,
							remark,
							c_timeperiod,
							qty,
							c_contact,
							c_paymentmethod,
							c_line,
							u,
							modifydatetime,
							state,
							resp,
							resp,
							comp
							},currentAppl.sqlca);
						}
						break;
					default:
						break;
					}//switch
				}else{
					// Together with the loop's +1, this skips the remaining 16 values of a record
					// whose 12th value is "0".
					i += new PBInt(16);
				}
				i += new PBInt(1);
			}
			// Reached after all records are processed, including when every record was skipped.
			return new PBBoolean(true);
		}
	}
	else{
		// On a failed connection, a row with a fixed remark, u and today is attempted on the same
		// sqlca, and then false is returned.
		PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis,new DBStatement(new string[] {
		"insert into ClientOrderImportTL (remark,code,modifyuser,modifydatetime)" + 
		"values ('can not connect database','DORLEVEX',",
		",",
		")"
		},new IPBValue[]{
		u,
		today
		}),new IPBValue[] {
		u,
		today
		},currentAppl.sqlca);
		return new PBBoolean(false);
	}
	}


#endregion
#endregion


	}
