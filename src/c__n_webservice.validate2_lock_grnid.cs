/*
 * Checks a credential pair against the InfEmp table and marks stock rows as locked, both over the
 * application's shared sqlca transaction. Each public method first calls newconnectdb with the d
 * argument, so the target database is chosen per call. validate2 builds a quoted SQL string with
 * of_escape_quotes, loads it into a temporary DataStore and compares the first row. wf_lock_grnid
 * instead sends its values as bound statement arguments.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;

public partial class c__n_webservice : Sybase.PowerBuilder.PBNonVisualObject {
	[Sybase.PowerBuilder.PBFunction("validate2", new string[] { "string", "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual Sybase.PowerBuilder.PBBoolean validate2(Sybase.PowerBuilder.PBString d,Sybase.PowerBuilder.PBString comp,Sybase.PowerBuilder.PBString u,Sybase.PowerBuilder.PBString p) {
		#region Argument / Return / Local Variable Declarations
		Sybase.PowerBuilder.PBString ls_status=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_syntaxinsert=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_sql=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_chk_user=PBString.DefaultValue;
		Sybase.PowerBuilder.PBString ls_chk_pwd=PBString.DefaultValue;
		Sybase.PowerBuilder.PBLong ll_found=PBLong.DefaultValue;
		Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore lds_validate = null;
		#endregion

		lds_validate = (Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore)CreateInstance(typeof(Sybase.PowerBuilder.WinWebDataWindowCommon.PBDataStore));
		// Only the status string "1" lets validation go on; any other value sends control to the
		// error branch.
		ls_status = newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// comp, u and p are upper-cased before quoting, and the stored values are upper-cased
		// again at the comparison, so matching ignores case on the C# side.
		ls_sql = new Sybase.PowerBuilder.PBString(" SELECT Name01, Name02 FROM InfEmp WITH (nolock) WHERE Comp_Code ='")+of_escape_quotes(Sybase.PowerBuilder.PBSystemFunctions.Upper(comp))+new Sybase.PowerBuilder.PBString("' and Name01='")+of_escape_quotes(Sybase.PowerBuilder.PBSystemFunctions.Upper(u))+new Sybase.PowerBuilder.PBString("' and Name02='")+of_escape_quotes(Sybase.PowerBuilder.PBSystemFunctions.Upper(p))+new Sybase.PowerBuilder.PBString("' ORDER BY EmpID ");
		if((bool)(ls_status==new Sybase.PowerBuilder.PBString("1"))){
			// SyntaxFromSQL writes any error text into ls_syntaxinsert; Create then builds the
			// DataStore's columns from the generated syntax.
			lds_validate.Create(c__webservice.GetCurrentApplication().sqlca.SyntaxFromSQL(ls_sql, new Sybase.PowerBuilder.PBString("style(type=grid),column(font.facename='arial',font.size=60))"), ref ls_syntaxinsert));
			lds_validate.SetTransObject(c__webservice.GetCurrentApplication().sqlca);
			ll_found = lds_validate.Retrieve();
			// A count of zero or less, including a negative Retrieve result, takes the "no row
			// return" branch.
			if((bool)(ll_found>(Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0))){
				// Reads column name01 of row 1, which is the lowest EmpID match because of the
				// ORDER BY.
				ls_chk_user = Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)lds_validate.Object[ new Sybase.PowerBuilder.PBString("name01"), new Sybase.PowerBuilder.PBUInt(1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { new Sybase.PowerBuilder.PBLong(1) }), Sybase.PowerBuilder.PBBoolean.True ]);
				ls_chk_pwd = Sybase.PowerBuilder.PBSystemFunctions.Upper((Sybase.PowerBuilder.PBString)lds_validate.Object[ new Sybase.PowerBuilder.PBString("name02"), new Sybase.PowerBuilder.PBUInt(1),new Sybase.PowerBuilder.PBUnboundedLongArray(new Sybase.PowerBuilder.PBLong[] { new Sybase.PowerBuilder.PBLong(1) }), Sybase.PowerBuilder.PBBoolean.True ]);
				// Both comparisons are evaluated, since & does not short-circuit; the result is
				// true only when both the upper-cased user and the upper-cased password equal the
				// row's values.
				if((bool)(ls_chk_user==Sybase.PowerBuilder.PBSystemFunctions.Upper(u)&ls_chk_pwd==Sybase.PowerBuilder.PBSystemFunctions.Upper(p))){
					((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_validate);
					return new Sybase.PowerBuilder.PBBoolean(true);
				}else{
					((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_validate);
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
			}else{
				ls_status = new Sybase.PowerBuilder.PBString("error: no row return");
				((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_validate);
			}
		}else{
			ls_status = new Sybase.PowerBuilder.PBString("error: ")+ls_status;
			((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject(lds_validate);
		}
		// Both failure branches reach this line and return the PBBoolean default, not an explicit
		// true or false.
		return Sybase.PowerBuilder.PBBoolean.DefaultValue;
	}

	/// <summary>
	/// Doubles each single quote, so O'NEIL becomes O''NEIL and stays inside the quoted SQL
	/// literal; a null input is returned unchanged.
	/// </summary>
	private static Sybase.PowerBuilder.PBString of_escape_quotes(Sybase.PowerBuilder.PBString as_value) {
		if((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_value)){
			return as_value;
		}
		return new Sybase.PowerBuilder.PBString(as_value.ToString().Replace("'", "''"));
	}

	[Sybase.PowerBuilder.PBFunction("wf_lock_grnid", new string[] { "string", "string", "string" }, Sybase.PowerBuilder.PBModifier.None, Sybase.PowerBuilder.PBFunctionType.Function)]
		public virtual void wf_lock_grnid(Sybase.PowerBuilder.PBString d,Sybase.PowerBuilder.PBString c,Sybase.PowerBuilder.PBString as_grnid) {
		// [A2017-001] เพิ่มความสามารถในการเปลี่ยนแปลงสถานะของจ่าย ='ห้ามแก้ไข'
		if((bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_grnid)|Sybase.PowerBuilder.PBSystemFunctions.Trim(as_grnid)==new Sybase.PowerBuilder.PBString(""))){
			return;
		}
		// The status from newconnectdb is ignored here, so the update runs whatever the connection
		// result.
		newconnectdb<Sybase.PowerBuilder.PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
		// c and as_grnid are passed as bound values between the statement fragments, setting lock
		// to 'Y' on the matching stockiod rows.
		Sybase.PowerBuilder.DB.PBSQL.Update(((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, new Sybase.PowerBuilder.DB.DBStatement(new string[]{ "update stockiod set lock ='Y' where comp_code = "," and grnid = "," " }, new Sybase.PowerBuilder.IPBValue[]{ c, as_grnid }), new Sybase.PowerBuilder.IPBValue[]{ c, as_grnid }, c__webservice.GetCurrentApplication().sqlca);
	}

}
