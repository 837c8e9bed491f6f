/*
 * Sends a plain-text email through a fixed SMTP relay and records the outcome in the SyHistoryUse
 * table. The one static function validates the recipient, builds a MailMessage with a fixed sender
 * and fixed blind copies, and sends it on port 25 with fixed credentials. It returns false on a
 * bad address or an SMTP failure. On SMTP failure and on success it calls f_newconnectdb on the
 * application's sqlca, inserts one history row holding a description and the local timestamp, and
 * commits before returning.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;
using System.Net.Mail;
using System.Net;

[Sybase.PowerBuilder.PBGroupAttribute("f_send_email_01042021", Sybase.PowerBuilder.PBGroupType.PBFunction, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__f_send_email_01042021 : Sybase.PowerBuilder.PBFunction_Object
{
	/// <summary>
	/// Exposed as a public PowerBuilder function taking three strings; it returns true only after
	/// Send completes and the success row has been inserted and committed.
	/// </summary>
	[Sybase.PowerBuilder.PBFunctionAttribute("f_send_email_01042021", new string[] {"string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Event)]
	public static PBBoolean f_send_email_01042021 (PBString as_sendto, PBString as_subject, PBString as_body)
	{
		PBString ls_Reply = PBString.DefaultValue;
		PBString ls_Results = PBString.DefaultValue;
		PBString ls_Sender = PBString.DefaultValue;
		PBString ls_Status = PBString.DefaultValue;
		PBString ls_SystemDate = PBString.DefaultValue;
		PBString ls_SystemTime = PBString.DefaultValue;
		PBString ls_Wait = PBString.DefaultValue;
		PBString ls_tomailid = PBString.DefaultValue;
		PBString ls_owner = PBString.DefaultValue;
		PBString ls_QueryString = PBString.DefaultValue;
		PBString ls_connectstatus = PBString.DefaultValue;
		PBString ls_error = PBString.DefaultValue;
		ls_Sender = (PBString)"app@sender.example";
		ls_tomailid = (PBString)("recipient1@mail.example,recipient2@mail.example");

		// A null recipient, one that is blank after trimming, or the literal placeholder prompt
		// text shows a message box and returns false before any mail or database work.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_sendto) || Sybase.PowerBuilder.PBSystemFunctions.Trim(as_sendto) == new Sybase.PowerBuilder.PBString("") || as_sendto == new Sybase.PowerBuilder.PBString("enter email address"))
		 {
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("ERROR: YOU MUST ENTER A VALID EMAIL ADDRESS IN THE EMAIL FIELD"));
			return (PBBoolean)false;
		}

		ls_Wait = (PBString)("Y");

		ls_Results = (PBString)("Dear Valued Affiliate, ") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Please find attached the requested trip list in PDF format.") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Thank you,") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Affiliate Operations") + (PBString)("\r\n") + (PBString)("1-800-555-5555");

// Combines today's date with the current time into one DateTime and converts it with the default
// String format; this text is bound as SyTime in both history inserts.
ls_SystemDate = (PBString)Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.DateTime(Sybase.PowerBuilder.PBSystemFunctions.Date(Sybase.PowerBuilder.PBSystemFunctions.Today()), Sybase.PowerBuilder.PBSystemFunctions.Time(Sybase.PowerBuilder.PBSystemFunctions.Now())));
		   ls_owner = (PBString)("app@sender.example");


		System.Net.Mail.MailMessage Msg = new System.Net.Mail.MailMessage();
		Msg.Subject =  (string)as_subject;
		
		
		Msg.Body =  (string)as_body;
		// The display name given to the sender is the subject text, so recipients see the subject
		// where the sender's name would appear.
		MailAddress fromAddress = new MailAddress( (string)ls_owner,  (string)as_subject);
  Msg.From = fromAddress;
  // Add additional address(es) to send message.
  try
  {
  // MailAddressCollection.Add splits a comma-separated list, so one string can carry several
  // recipients; a malformed address throws FormatException, and the function returns false without
  // writing a history row.
  Msg.To.Add((string)as_sendto);
  }
  catch (System.FormatException)
  {
	return (PBBoolean)false;
  }

  // Set Bcc address for the mail message.
  Msg.Bcc.Add((string)ls_tomailid);

  // your remote SMTP server IP.
  SmtpClient SmtpServer = new SmtpClient();
  // Authenticates as the sender address; the relay is reached on port 25 and EnableSsl is left at
  // its default.
  NetworkCredential mycreditional = new NetworkCredential((string)ls_owner, "<SMTP_PASSWORD>");
  SmtpServer.Credentials = mycreditional;

  SmtpServer.Host = (string)("192.168.1.2");
  SmtpServer.Port = (int)(PBLong)new PBInt(25);
  try
  {
  // Only SmtpException is caught, so any other exception from Send reaches the caller without a
  // history row.
  SmtpServer.Send(Msg);
  }
  catch (System.Net.Mail.SmtpException e)
  {
	ls_error = (PBString)("");
   System.Net.Mail.SmtpException smtpException1 = e;
// Calls f_newconnectdb on sqlca first, so the insert and commit below run on that transaction
// object after the call.
c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca,(PBString)("KASEA"));

		// The description is the full exception text followed by its Message, so the message text
		// appears twice in the stored row.
		ls_error = (PBString)(smtpException1.ToString());
		ls_error = ls_error + (PBString)(smtpException1.Message);
// The three SQL fragments surround the two bound values: the first fills Description and the
// second fills SyTime, while ModuleName and User_Id are fixed literals.
String [] ErrorSyntax1 = { "insert INTO SyHistoryUse (ModuleName,User_Id,Description,SyTime)VALUES ('APP','Admin',", "," , ")"};
   Sybase.PowerBuilder.DB.DBStatement ls_errorsyntax1 = new 
     Sybase.PowerBuilder.DB.DBStatement(ErrorSyntax1, new Sybase.PowerBuilder.IPBValue[]{ls_error, ls_SystemDate
     });
     Sybase.PowerBuilder.DB.PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, ls_errorsyntax1, new Sybase.PowerBuilder.IPBValue[]{ls_error, ls_SystemDate
     }, c__webservice.GetCurrentApplication().sqlca);
     // Commits at once, so the failure row is kept even though the function then returns false.
     Sybase.PowerBuilder.DB.PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

	return (PBBoolean)false;
  }
  c__f_newconnectdb.f_newconnectdb(c__webservice.GetCurrentApplication().sqlca,(PBString)("KASEA"));
		// The success description joins timestamp, sender, recipient, subject and body, each pair
		// separated by " - ".
		ls_QueryString = (PBString)("App Login OK - ") +ls_SystemDate  + (PBString)(" - ") + ls_owner  + (PBString)(" - ") + as_sendto  + (PBString)(" - ") + as_subject  + (PBString)(" - ") + as_body;
String [] SqlSyntax1 = { "insert INTO SyHistoryUse (ModuleName,User_Id,Description,SyTime)VALUES ('APP','Admin',", "," , ")"};
   Sybase.PowerBuilder.DB.DBStatement ls_sqlsyntax1 = new 
     Sybase.PowerBuilder.DB.DBStatement(SqlSyntax1, new Sybase.PowerBuilder.IPBValue[]{ls_QueryString, ls_SystemDate
     });
     Sybase.PowerBuilder.DB.PBSQL.Insert(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, ls_sqlsyntax1, new Sybase.PowerBuilder.IPBValue[]{ls_QueryString, ls_SystemDate
     }, c__webservice.GetCurrentApplication().sqlca);
     Sybase.PowerBuilder.DB.PBSQL.Commit(((PBSessionBase)Sybase.PowerBuilder.Web.PBSession.CurrentSession).RTThis, c__webservice.GetCurrentApplication().sqlca);

	return (PBBoolean)true;
  
	}

	public c__f_send_email_01042021 ()
	{
	}
}
