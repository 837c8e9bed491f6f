/*
 * Fetches a reply from a registration server and checks whether this machine's entry, keyed by
 * diskserailno, holds a date that has not yet passed. All three methods share state on the current
 * application object: iinet_base fetches a URL into iir_msgbox, is_msg holds the reply text, and
 * internettoday is the date compared against. of_checkreg creates iinet_base and iir_msgbox and
 * reports pass or fail, while of_checklicensekey and of_checklicensekey_tmp reuse those objects
 * and return codes or a date string. Each lookup finds ";" + diskserailno + "|" in the reply and
 * reads the text after it.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;

[PBGroup("n_webservice",PBGroupType.UserObject,"","c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl",null,"webservice")]
public partial class c__n_webservice:PBNonVisualObject {
  #region Methods

  /// <summary>
  /// Returns a one-letter code when the check fails, otherwise the entry's date formatted as a
  /// string. "A" means an empty reply, "B" means no entry for this machine, "C" means the text is
  /// not a date, and "D" means internettoday is past that date. iinet_base and iir_msgbox must
  /// already exist, as of_checkreg sets them up, because this method never creates them.
  /// </summary>
  [PBFunction("of_checklicensekey",new string[] {},PBModifier.Public,PBFunctionType.PBFunction)]
  public virtual PBString of_checklicensekey ()
{
		// Overwrites is_msg in the shared iir_msgbox with the reginfoonserver reply, so any
		// earlier reply is lost.
		c__webservice.GetCurrentApplication().iinet_base.GetURL(c__webservice.GetCurrentApplication().reginfoonserver, c__webservice.GetCurrentApplication().iir_msgbox);
		// An empty reply is tested first, so the string searches below never run on an empty
		// message.
		if ((bool)(c__webservice.GetCurrentApplication().iir_msgbox.is_msg == new Sybase.PowerBuilder.PBString("")))
		{
			((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
			return new Sybase.PowerBuilder.PBString("A");
		}
		else
		{
			// The key is wrapped in ";" and "|" so that a serial which is only a substring of
			// another entry's serial does not match. For example, with diskserailno "AB" the key
			// is ";AB|", and it does not match ";XAB|".
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) > new Sybase.PowerBuilder.PBInt(0)))
			{
				// This takes the text after the key up to the next ";" and compares it to "0". If
				// diskserailno is "AB" and the reply is "x;AB|7;", Pos gives 2, the key length is
				// 4, and Mid starts at 6 giving "7;". Pos of ";" in that is 2, so Left keeps one
				// character, "7", which differs from "0". When the field is "0", every check below
				// is skipped and the method falls through to the final return.
				if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Left(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), new Sybase.PowerBuilder.PBString(";")) - new Sybase.PowerBuilder.PBInt(1)) != new Sybase.PowerBuilder.PBString("0")))
				{
					// This validity test takes the text after the key, converts it with Date,
					// formats it back with String and tests the result with IsDate.
					if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsDate(Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))))))
					{
						((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
						return new Sybase.PowerBuilder.PBString("C");
					}
					else
					{
						// The comparison is strict, so an entry dated the same day as
						// internettoday is not rejected. internettoday is read as it stands, with
						// no refresh in this method.
						if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday) > Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))))))
						{
							((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
							return new Sybase.PowerBuilder.PBString("D");
						}
					}
				}
			}
			else
			{
				((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
				// This branch is reached only when the reply is non-empty but contains no entry
				// for this machine.
				return new Sybase.PowerBuilder.PBString("B");
			}
		}
		((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
		// This return is reached when the field is "0", or when the date is valid and not earlier
		// than internettoday. It rebuilds the same date text used in the checks above.
		return Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))));
	}

  /// <summary>
  /// This method tries the demo list first and then the full list. It returns "DEMO|" + date for a
  /// current demo entry, "REAL|" + date for a passing full entry, or the codes "B", "C" or "D" as
  /// in of_checklicensekey. It has no "A" code.
  /// </summary>
  [PBFunction("of_checklicensekey_tmp",new string[] {},PBModifier.Public,PBFunctionType.PBFunction)]
  public virtual PBString of_checklicensekey_tmp ()
{
		// The demo reply goes into the same iir_msgbox that the full check reuses below.
		c__webservice.GetCurrentApplication().iinet_base.GetURL(c__webservice.GetCurrentApplication().regdemoinfoonserver, c__webservice.GetCurrentApplication().iir_msgbox);
		// All conditions for a current demo entry are joined with short-circuit &&. The empty test
		// comes first, and each later test only runs if the previous one held. A demo field of "0"
		// fails this test and sends control to the full check, whereas in the full check a "0"
		// skips the date tests.
		if (!(bool)(c__webservice.GetCurrentApplication().iir_msgbox.is_msg == new Sybase.PowerBuilder.PBString("")) && (bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) > new Sybase.PowerBuilder.PBInt(0)) && (bool)(Sybase.PowerBuilder.PBSystemFunctions.Left(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), new Sybase.PowerBuilder.PBString(";")) - new Sybase.PowerBuilder.PBInt(1)) != new Sybase.PowerBuilder.PBString("0")) && (bool)Sybase.PowerBuilder.PBSystemFunctions.IsDate(Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))))) && !(bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday) > Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))))))
		{
			((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
			// The prefix lets the caller tell a demo entry from a full one while reading the date
			// after the "|".
			return new Sybase.PowerBuilder.PBString("DEMO|") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))));
		}
		// The second fetch replaces the demo reply in is_msg, so every parse below reads the
		// reginfoonserver reply.
		c__webservice.GetCurrentApplication().iinet_base.GetURL(c__webservice.GetCurrentApplication().reginfoonserver, c__webservice.GetCurrentApplication().iir_msgbox);
		// There is no separate empty test here, so an empty full reply finds no key and returns
		// "B".
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) > new Sybase.PowerBuilder.PBInt(0)))
		{
			// This is the same field extraction and "0" test as in of_checklicensekey.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Left(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), new Sybase.PowerBuilder.PBString(";")) - new Sybase.PowerBuilder.PBInt(1)) != new Sybase.PowerBuilder.PBString("0")))
			{
				// If the text after the key is not a date, the method returns "C".
				if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsDate(Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))))))
				{
					((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
					return new Sybase.PowerBuilder.PBString("C");
				}
				else
				{
					// If internettoday is strictly later than the entry's date, the method returns
					// "D". An equal date passes.
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday) > Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))))))
					{
						((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
						return new Sybase.PowerBuilder.PBString("D");
					}
				}
			}
		}
		else
		{
			((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
			// Returns "B" when the full reply has no entry for this machine, including when a demo
			// entry existed but failed its checks.
			return new Sybase.PowerBuilder.PBString("B");
		}
		((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
		// Reached when the full entry's field is "0", or when its date is valid and not earlier
		// than internettoday.
		return new Sybase.PowerBuilder.PBString("REAL|") + Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))));
	}

  /// <summary>
  /// Creates the shared fetch objects, then checks the full list. It returns true only when this
  /// machine's entry exists and either its field is "0" or its date is valid and not earlier than
  /// internettoday. Every failure returns false, and only an empty reply shows a message box.
  /// </summary>
  [PBFunction("of_checkreg",new string[] {},PBModifier.Public,PBFunctionType.PBFunction)]
  public virtual PBBoolean of_checkreg ()
{
    // Create instance
    c__webservice.GetCurrentApplication().iir_msgbox= (c__n_cst_internetresult) CreateInstance(typeof(c__n_cst_internetresult),new object[0]);
    // Replacing iinet_base and iir_msgbox here gives the later GetURL calls in all three methods
    // objects to work on.
    c__webservice.GetCurrentApplication().iinet_base= (PBInet) CreateInstance(typeof(PBInet),new object[0]);
		// The fetch must come after both objects are created, because it writes into iir_msgbox
		// through iinet_base.
		c__webservice.GetCurrentApplication().iinet_base.GetURL(c__webservice.GetCurrentApplication().reginfoonserver, c__webservice.GetCurrentApplication().iir_msgbox);
		if ((bool)(c__webservice.GetCurrentApplication().iir_msgbox.is_msg == new Sybase.PowerBuilder.PBString("")))
		{
			// The message shows diskserailno so the user can report this machine's id when the
			// server cannot be reached.
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString("Tips/no license file"), new Sybase.PowerBuilder.PBString("Can not connect register server, here is your machine id : ") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("\r\n") + new Sybase.PowerBuilder.PBString("SYVIZO system using internet register method,please contact us by email: register@license.example"));
			((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		// The lookup key is built the same way as in the other two methods.
		if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) > new Sybase.PowerBuilder.PBInt(0)))
		{
			// A field of "0" after the key skips the date checks and leads to the true result.
			if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Left(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), Sybase.PowerBuilder.PBSystemFunctions.Pos(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))), new Sybase.PowerBuilder.PBString(";")) - new Sybase.PowerBuilder.PBInt(1)) != new Sybase.PowerBuilder.PBString("0")))
			{
				// Text after the key that does not form a valid date makes the check fail.
				if (!(bool)Sybase.PowerBuilder.PBSystemFunctions.IsDate(Sybase.PowerBuilder.PBSystemFunctions.String((Sybase.PowerBuilder.PBAny) Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")))))))
				{
					((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
					return new Sybase.PowerBuilder.PBBoolean(false);
				}
				else
				{
					// f_checktoday runs just before internettoday is read. Neither of the other
					// two methods makes this call before their own comparison.
					c__f_checktoday.f_checktoday();
					// A strictly later internettoday fails the check, so an entry dated the same
					// day still passes.
					if ((bool)(Sybase.PowerBuilder.PBSystemFunctions.Date(c__webservice.GetCurrentApplication().internettoday) > Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Mid(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, Sybase.PowerBuilder.PBSystemFunctions.Pos(c__webservice.GetCurrentApplication().iir_msgbox.is_msg, new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|")) + Sybase.PowerBuilder.PBSystemFunctions.Len(new Sybase.PowerBuilder.PBString(";") + c__webservice.GetCurrentApplication().diskserailno + new Sybase.PowerBuilder.PBString("|"))))))
					{
						((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
						return new Sybase.PowerBuilder.PBBoolean(false);
					}
				}
			}
		}
		else
		{
			// This branch returns without the DestroyObject call that the other returns make.
			return new Sybase.PowerBuilder.PBBoolean(false);
		}
		((IPBSession) Sybase.PowerBuilder.Web.PBSession.CurrentSession).DestroyObject((object) c__webservice.GetCurrentApplication().n_cst_internetresult);
		// Reached when the entry exists and either its field is "0" or its date is valid and not
		// earlier than internettoday.
		return new Sybase.PowerBuilder.PBBoolean(true);
	}
  #endregion
}
