/*
 * Sends an e-mail with the caller's subject and body to the address string in as_sendto through an
 * authenticated SMTP server. It returns true once the send completes and false when the address is
 * rejected or sending fails. A missing address stops the function before any message is built and
 * shows a message box. The sender name and address and a Bcc list are fixed here.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using System.Net.Mail;
using System.Net;

[Sybase.PowerBuilder.PBGroupAttribute("f_send_email_11062015", Sybase.PowerBuilder.PBGroupType.PBFunction, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
public class c__f_send_email_11062015 : Sybase.PowerBuilder.PBFunction_Object
{
	[Sybase.PowerBuilder.PBFunctionAttribute("f_send_email_11062015", new string[] {"string", "string", "string"}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.Event)]
	public static PBBoolean f_send_email_11062015 (PBString as_sendto, PBString as_subject, PBString as_body)
	{
		PBString ls_Reply = PBString.DefaultValue;
		PBString ls_Results = PBString.DefaultValue;
		PBString ls_Sender = PBString.DefaultValue;
		PBString ls_Status = PBString.DefaultValue;
		PBString ls_SystemDate = PBString.DefaultValue;
		PBString ls_SystemTime = PBString.DefaultValue;
		PBString ls_Wait = PBString.DefaultValue;

		// Null, blank-after-trimming, or the literal prompt text all count as no address; this is
		// the only failure that shows a message box, while later failures just return false.
		if (Sybase.PowerBuilder.PBSystemFunctions.IsNull(as_sendto) || Sybase.PowerBuilder.PBSystemFunctions.Trim(as_sendto) == new Sybase.PowerBuilder.PBString("") || as_sendto == new Sybase.PowerBuilder.PBString("enter email address"))
		 {
			Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(""), new Sybase.PowerBuilder.PBString("ERROR: YOU MUST ENTER A VALID EMAIL ADDRESS IN THE EMAIL FIELD"));
			return (PBBoolean)false;
		}

		ls_Wait = (PBString)("Y");

		ls_Results = (PBString)("Dear Valued Affiliate, ") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Please find attached the requested trip list in PDF format.") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Thank you,") + (PBString)("\r\n") + (PBString)("\r\n") + (PBString)("Affiliate Operations") + (PBString)("\r\n") + (PBString)("1-800-555-5555");

		ls_SystemDate = (PBString)Sybase.PowerBuilder.PBSystemFunctions.String(Sybase.PowerBuilder.PBSystemFunctions.Today(), (PBString)("MM/DD/YYYY"));
		ls_SystemDate = Sybase.PowerBuilder.PBSystemFunctions.Left(ls_SystemDate, (PBLong)new Sybase.PowerBuilder.PBInt(2)) + (PBString)("-") + Sybase.PowerBuilder.PBSystemFunctions.Mid(ls_SystemDate, (PBLong)new Sybase.PowerBuilder.PBInt(4), (PBLong)new Sybase.PowerBuilder.PBInt(2)) + (PBString)("-") + Sybase.PowerBuilder.PBSystemFunctions.Right(ls_SystemDate, (PBLong)new Sybase.PowerBuilder.PBInt(4));


		PBString ls_owner = (PBString)("alert@company.example");

		System.Net.Mail.MailMessage Msg = new System.Net.Mail.MailMessage();
		Msg.Subject =  (string)as_subject;
		
		
		Msg.Body =  (string)as_body;
		MailAddress fromAddress = new MailAddress( (string)ls_owner, (string)("SYVIZO Trading & Accounting System Auto Alert"));
  Msg.From = fromAddress;
  // Add additional address(es) to send message.
  try
  {
  // MailAddressCollection.Add parses the string and throws FormatException if it is not a valid
  // address or comma-separated address list.
  Msg.To.Add((string)as_sendto);
  }
  catch (System.FormatException)
  {
	return (PBBoolean)false;
  }

  // Set Bcc address for the mail message.
  Msg.Bcc.Add((string)("recipient1@mail.example,recipient2@mail.example,recipient3@mail.example,recipient4@mail.example,recipient5@mail.example"));

  // your remote SMTP server IP.
  SmtpClient SmtpServer = new SmtpClient();
  NetworkCredential mycreditional = new NetworkCredential("alertuser","<SMTP_PASSWORD>");
  SmtpServer.Credentials = mycreditional;
  SmtpServer.Host = (string)("mail.company.example");
  // On port 587 with EnableSsl set, SmtpClient upgrades the connection with STARTTLS before
  // sending the credentials.
  SmtpServer.Port = (int)(PBLong)new PBInt(587);
  SmtpServer.EnableSsl = (bool)(PBBoolean)new PBBoolean(true);
  try
  {
  // Only SmtpException is caught below; any other exception from Send reaches the caller instead
  // of becoming false.
  SmtpServer.Send(Msg);
  }
  catch (System.Net.Mail.SmtpException)
  {
	return (PBBoolean)false;

  
	}
	// True means the server accepted the message, not that it was delivered to the recipient.
	return (PBBoolean)true;
}


	public c__f_send_email_11062015 ()
	{
	}
}
