/*
 * Registers a web client by linking it to an existing client row, identified by a numeric code,
 * and replaces any earlier web-created row for that code. The single method connects using the
 * value d and fills in blank name, email and mobile fields from the existing client row. It then
 * checks that the client exists and, within one manual transaction, deletes earlier 'WEB' rows
 * with the same imei and inserts a fresh one. It returns true only when the insert is committed.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System;
using System.Data;
using static Sybase.PowerBuilder.ApplicationAttribute;
using static Sybase.PowerBuilder.DataWindowAttribute;
using static Sybase.PowerBuilder.FormAttribute;
using static Sybase.PowerBuilder.PBArrayAttribute;
using static Sybase.PowerBuilder.PBGroupAttribute;
using static Sybase.PowerBuilder.PBContextAttribute;
using static Sybase.PowerBuilder.SearchOptionAttribute;
using static Sybase.PowerBuilder.PBModifierAttribute;
using static Sybase.PowerBuilder.PBEventAttribute;
using static Sybase.PowerBuilder.PBFunctionAttribute;
using static Sybase.PowerBuilder.PBGlobalVariableAttribute;
using static Sybase.PowerBuilder.MenuAttribute;
using static Sybase.PowerBuilder.PBObjectAttribute;
using static Sybase.PowerBuilder.PBPrivateVariableAttribute;
using static Sybase.PowerBuilder.PBProtectedVariableAttribute;
using static Sybase.PowerBuilder.PBPublicVariableAttribute;
using static Sybase.PowerBuilder.PBScriptAttribute;
using static Sybase.PowerBuilder.PBSharedVariableAttribute;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static Sybase.PowerBuilder.PBUndocVariableAttribute;
using static Sybase.PowerBuilder.RibbonAttribute;
using static Sybase.PowerBuilder.PBGlobalFunctionAttribute;
using static Sybase.PowerBuilder.PBSystemObject;
using static Sybase.PowerBuilder.PBFormalParameterAttribute;
using static Sybase.PowerBuilder.PBLocalVariableAttribute;
using static Sybase.PowerBuilder.PBVariableAttribute;
using static Sybase.PowerBuilder.WindowAttribute;
using static Sybase.PowerBuilder.VisualObjectAttribute;
using static Sybase.PowerBuilder.WebAttribute;
using static Sybase.PowerBuilder.StructAttribute;
using static Sybase.PowerBuilder.UserObjectAttribute;
using static Sybase.PowerBuilder.Serializer;
using static Sybase.PowerBuilder.CustomAttributes;
using static Sybase.PowerBuilder.DataStoreAttribute;
using static Sybase.PowerBuilder.Desktop.DesktopSystemFunctions;
using static Sybase.PowerBuilder.Desktop.DesktopSystemClasses;
using static Sybase.PowerBuilder.Desktop.DesktopGlobalVariableAttribute;

public partial class c__n_webservice : PBNonVisualObject
{
	/// <summary>
	/// Returns false without touching the database when comp is null or blank. Otherwise its result
	/// depends on the connection outcome, the client count and the insert's SQLCode.
	/// </summary>
	[PBFunction("linkagesms", new string[]{"string","string","string","string","string","string","string","string","string","string"}, PBModifier.Unspecified, PBFunctionType.Function)]
	public virtual PBBoolean linkagesms(PBString d, PBString comp, PBString firstname, PBString lastname, PBString mobile, PBString othermobile, PBString email, PBString smscode, PBString hvdbscreditcard, PBString hvdbsbankacc)
	{
		PBString ls_connect = PBString.DefaultValue;
		PBLong smscodenum = PBLong.DefaultValue;
		PBLong count_smscode = PBLong.DefaultValue;
		PBString strlog = PBString.DefaultValue;
		if((IsNull(comp) || Trim((PBString)comp) == new PBString(""))) {
			return new PBBoolean(false);
		}
		else {
			 {
				// The helper's string result is kept and checked only later: only "1" reaches the
				// count, delete and insert. The blank-field lookups below run on the shared sqlca
				// before that check is made.
				ls_connect = this.newconnectdb<PBTransaction>(ref c__webservice.GetCurrentApplication().sqlca, d);
				// A blank or null smscode becomes "0". The string form, not the number, is later
				// written to imei and idclient_ud_old and used in the delete.
				if((IsNull(smscode) || Trim((PBString)smscode) == new PBString(""))) {
					smscode = new PBString(@"0");
				}
				// Non-numeric codes fall back to 0. For example, "12a" gives smscodenum 0 and
				// "1234" gives 1234, which is the idclient used by every lookup.
				if(IsNumber((PBString)smscode)) {
					smscodenum = Long((PBAny)smscode);
				}
				else
				{
					smscodenum = (PBLong)new PBInt(0);
				}
				// strlog starts empty, so each note below is appended with a leading comma. For
				// example, the log can read ",fill firstname,no fill email,fill mobile", and it is
				// stored in itemdesc.
				if((IsNull(strlog) || Trim((PBString)strlog) == new PBString(""))) {
					strlog = new PBString(@"");
				}
				// A blank firstname is replaced by coname from the client row whose idclient
				// equals smscodenum. Each lookup is committed at once, so no read stays open.
				if((IsNull(firstname) || Trim((PBString)firstname) == new PBString(""))) {
					IPBValue[] outputs = new IPBValue[] { firstname };
					IPBValue[] inputs = new IPBValue[] { smscodenum };
					DBStatement statement = new DBStatement(new DBStatement(new string[] { @"select top (1)coname  from client with (nolock)where idclient = ", @" " }, inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, statement, inputs, outputs, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
					firstname = (PBString)outputs[0];
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					strlog = strlog + new PBString(@",") + new PBString(@"no fill firstname");
				}
				else {
					strlog = strlog + new PBString(@",") + new PBString(@"fill firstname");
				}
				// The same lookup pattern fills a blank email from the client's email column and
				// logs which case applied.
				if((IsNull(email) || Trim((PBString)email) == new PBString(""))) {
					IPBValue[] outputs = new IPBValue[] { email };
					IPBValue[] inputs = new IPBValue[] { smscodenum };
					DBStatement statement = new DBStatement(new DBStatement(new string[] { @"select top (1)email  from client with (nolock)where idclient = ", @" " }, inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, statement, inputs, outputs, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
					email = (PBString)outputs[0];
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					strlog = strlog + new PBString(@",") + new PBString(@"no fill email");
				}
				else {
					strlog = strlog + new PBString(@",") + new PBString(@"fill email");
				}
				// A blank mobile is taken from phone1 of the matched client row.
				if((IsNull(mobile) || Trim((PBString)mobile) == new PBString(""))) {
					IPBValue[] outputs = new IPBValue[] { mobile };
					IPBValue[] inputs = new IPBValue[] { smscodenum };
					DBStatement statement = new DBStatement(new DBStatement(new string[] { @"select top (1)phone1  from client with (nolock)where idclient = ", @" " }, inputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, statement, inputs, outputs, new PBDataType[] { PBDataType.String }, c__webservice.GetCurrentApplication().sqlca);
					mobile = (PBString)outputs[0];
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					strlog = strlog + new PBString(@",") + new PBString(@"no fill mobile");
				}
				else {
					strlog = strlog + new PBString(@",") + new PBString(@"fill mobile");
				}
				// A blank lastname copies firstname, which may itself have come from the lookup.
				// Since coname is stored as lastname + ' ' + firstname, this gives, for example,
				// "Chan Chan".
				if((IsNull(lastname) || Trim((PBString)lastname) == new PBString(""))) {
					lastname = (PBString)firstname;
				}
				// A null othermobile becomes an empty string before it is written to phone2.
				if((IsNull(othermobile) || Trim((PBString)othermobile) == new PBString(""))) {
					othermobile = new PBString(@"");
				}
				if(((PBString)ls_connect == new PBString(@"1"))) {
					IPBValue[] countoutputs = new IPBValue[] { count_smscode };
					IPBValue[] countinputs = new IPBValue[] { smscodenum };
					// The count confirms that a client row with idclient equal to smscodenum
					// exists. The linkage is built only for an existing client.
					DBStatement countstatement = new DBStatement(new DBStatement(new string[] { @"select count (idclient) from client with (nolock)where idclient = ", @" " }, countinputs), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
					PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).RTThis, countstatement, countinputs, countoutputs, new PBDataType[] { PBDataType.Long }, c__webservice.GetCurrentApplication().sqlca);
					count_smscode = (PBLong)countoutputs[0];
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
					// The method fails when no matching row is counted, unless smscode is exactly
					// "-99999999". That string skips the existence check and goes straight to the
					// delete and insert.
					if(((IsNull(count_smscode) || count_smscode <= (PBLong)new PBInt(0)) && smscode != (PBString)new PBString(@"-99999999"))) {
						return new PBBoolean(false);
					}
					else {
						 {
							 {
								IPBValue[] deletevalues = new IPBValue[] { smscode };
								// The delete only touches rows created by the web path ('WEB')
								// whose imei equals the raw smscode string. Rows created elsewhere
								// stay in place.
								DBStatement deletestatement = new DBStatement(new string[] { @"delete from client where imei = ", @" and createbyref ='WEB' " }, deletevalues);
								// Turning AutoCommit off keeps the delete uncommitted until the
								// Commit or Rollback below.
								c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(false);
								PBSQL.Delete(((PBSessionBase)PBSession.CurrentSession).RTThis, deletestatement, deletevalues, c__webservice.GetCurrentApplication().sqlca);
								// Delete and insert are committed together. If the insert fails,
								// the delete is rolled back as well.
							}
							 {
								// These values fill the statement's gaps in order: lastname and
								// firstname into coname, mobile into phone1, othermobile into
								// phone2, email into email, and smscode into imei. Then the two
								// card and account strings go into addr1chi and addr2chi, smscode
								// into idclient_ud_old, and strlog into itemdesc. Timestamps,
								// 'WEB' and status 'R' are literals.
								IPBValue[] insertvalues = new IPBValue[] { lastname, firstname, mobile, othermobile, email, smscode, hvdbscreditcard, hvdbsbankacc, smscode, strlog };
								DBStatement insertstatement = new DBStatement(new string[] {
									@"insert into client (coname,phone1,phone2,email,createtime,createbyref,modifytime,modifybyref,datesale,imei,status,addr1chi,addr2chi,idclient_ud_old,itemdesc)   values (",
									@" +' ' + ",
									@",",
									@",",
									@",",
									@",getdate (),'WEB',getdate (),'WEB',getdate (),",
									@",'R',",
									@",",
									@",",
									@",",
									@")" }, insertvalues);
								PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).RTThis, insertstatement, insertvalues, c__webservice.GetCurrentApplication().sqlca);
								// A negative SQLCode marks a failed insert. The rollback also
								// undoes the pending delete, and AutoCommit is restored before
								// returning false, so later calls on the shared sqlca commit as
								// usual.
								if(c__webservice.GetCurrentApplication().sqlca.SQLCode < (PBLong)new PBInt(0)) {
									PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
									c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
									return new PBBoolean(false);
								}
								// Commit is reached only after a successful insert. AutoCommit is
								// switched back on for both exit paths.
								PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);
								c__webservice.GetCurrentApplication().sqlca.AutoCommit = new PBBoolean(true);
							}
							return new PBBoolean(true);
						}
					}
				}
				else {
					// Any connection result other than "1" ends the call with false. Nothing is
					// deleted or inserted, though the earlier lookups have already run.
					return new PBBoolean(false);
				}
			}
		}
	}

}
