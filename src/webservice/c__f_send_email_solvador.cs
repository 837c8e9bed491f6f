/*
 * Delivers an order alert email built from the caller's recipient list, subject and body through a
 * fixed authenticated SMTP account, and returns success as a PowerBuilder boolean. An empty, null
 * or placeholder recipient triggers a message box and an early false. Otherwise the message gets a
 * fixed sender and a fixed blind-copy pair, and is sent on port 587 with SSL enabled. Unparsable
 * recipients and SmtpException give false. Three runtime exception types are re-raised as
 * PowerBuilder runtime errors, and other exceptions are not caught.
 */
using System;

namespace webservice {
    using global::System;
    using global::System.Collections;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Drawing;
    using global::System.Diagnostics;
    using global::System.Windows.Forms;
    using global::System.Net.Mail;
    using global::System.Net;
    using global::Sybase.PowerBuilder;
    
    [PBGroupAttribute("f_send_email_solvador", PBGroupType.Function, "", "c:\\data\\syvizo_project\\projects\\stockmanager\\webservice.pbl", null, "webservice")]
    public class c__f_send_email_solvador : PBFunction_Object {
        
        /// <summary>
        /// The arguments are the recipients, the subject and the body, in that order. The boolean
        /// is true only when Send finishes without an exception.
        /// </summary>
        [PBFunctionAttribute("f_send_email_solvador", new string[] {
                "string",
                "string",
                "string"}, PBModifier.None, PBFunctionType.Function)]
        public static PBBoolean f_send_email_solvador(PBString as_sendto, PBString as_subject, PBString as_body) {
            #region Locals
            
            // The mail-related locals remain null until the recipient check has passed.
            PBString ls_attach = PBString.DefaultValue;
            PBString ls_attachfilename = PBString.DefaultValue;
            PBString ls_recipient = PBString.DefaultValue;
            PBString ls_cc = PBString.DefaultValue;
            PBString ls_tmp = PBString.DefaultValue;
            PBString ls_prog_name = PBString.DefaultValue;
            PBString ls_batch_no = PBString.DefaultValue;
            PBString ls_filepathname = PBString.DefaultValue;
            PBString ls_custcode = PBString.DefaultValue;
            PBString ls_username = PBString.DefaultValue;
            MailMessage email = null;
            MailAddress fromaddress = null;
            SmtpClient smtp = null;
            NetworkCredential login = null;
            
            #endregion
            
            #region Line #105
            
            // The checks are null, then whitespace-only, then equality with the placeholder shown
            // in the input field. The placeholder comparison is exact and untrimmed, and syntax is
            // left to the To.Add call further down.
            if ((((PBSystemFunctions.IsNull(as_sendto) || 
                    (PBSystemFunctions.Trim(as_sendto) == new PBString(""))) || 
                    (as_sendto == new PBString("enter email address"))))) {
                #region Line #106
                
                // A titleless Web MessageBox explains the rejection, and no mail object has been
                // created when false is returned.
                global::Sybase.PowerBuilder.Web.PBSystemFunctions.MessageBox(new PBString(""), new PBString("ERROR: YOU MUST ENTER A VALID EMAIL ADDRESS IN THE EMAIL FIELD"));
                #endregion
                #region Line #107
                
                return new PBBoolean(false);
                #endregion
            }
            #endregion
            #region Line #112
            
            ls_attach = new PBString("Y");
            #endregion
            #region Line #114
            
            ls_tmp = (((((((((((new PBString("Dear Valued Affiliate, ") + 
                    new PBString("\r\n")) + 
                    new PBString("\r\n")) + 
                    new PBString("Please find attached the requested trip list in PDF format.")) + 
                    new PBString("\r\n")) + 
                    new PBString("\r\n")) + 
                    new PBString("Thank you,")) + 
                    new PBString("\r\n")) + 
                    new PBString("\r\n")) + 
                    new PBString("Affiliate Operations")) + 
                    new PBString("\r\n")) + 
                    new PBString("1-800-555-5555"));
            #endregion
            #region Line #122
            
            ls_tmp = PBSystemFunctions.String(PBSystemFunctions.Today(), new PBString("MM/DD/YYYY"));
            #endregion
            #region Line #123
            
            ls_tmp = ((((PBSystemFunctions.Left(ls_tmp, new PBLong(2)) + 
                    new PBString("-")) + 
                    PBSystemFunctions.Mid(ls_tmp, new PBLong(4), new PBLong(2))) + 
                    new PBString("-")) + 
                    PBSystemFunctions.Right(ls_tmp, new PBLong(4)));
            #endregion
            #region Line #126
            
            ls_cc = new PBString("order.alert@mail.example");
            #endregion
            #region Line #128
            
            // The new message has no recipients yet and is plain text by default, so as_body is
            // sent verbatim.
            email = new MailMessage();
            #endregion
            #region Line #129
            
            email.Subject = as_subject;
            #endregion
            #region Line #130
            
            email.Body = as_body;
            #endregion
            #region Line #131
            
            // The display name accompanies the sender address in the From header.
            fromaddress = new MailAddress(new PBString("order.alert@mail.example"), new PBString("APP Order Alert"));
            #endregion
            #region Line #132
            
            email.From = fromaddress;
            #endregion
            #region Line #133
            
            // To.Add accepts a comma-separated list, so the caller may pass several recipients in
            // as_sendto; a malformed address throws FormatException here, which yields a false result.
            try {
                email.To.Add(as_sendto);
            }
            catch (FormatException ) {
                // No connection is made on this path, and the user is not told why the send
                // failed.
                return new PBBoolean(false);
            }
            #endregion
            #region Line #135
            
            // Two fixed addresses are blind-copied on every message without showing in the headers
            // the To recipients see. This Add is outside any try block, so its exceptions go to
            // the caller.
            email.Bcc.Add(new PBString("apps@shop.example,apps.support@mail.example"));
            #endregion
            #region Line #142
            
            // The credentials, host, port and SSL flag are each set below, so none of them depends
            // on defaults.
            smtp = new SmtpClient();
            #endregion
            #region Line #144
            
            // The account that authenticates is the same address used as From.
            login = new NetworkCredential(new PBString("order.alert@mail.example"), new PBString("<password>"));
            #endregion
            #region Line #145
            
            smtp.Credentials = login;
            #endregion
            #region Line #146
            
            // The port and SSL settings that follow only work for servers that accept a plain
            // connection and then upgrade to TLS. SmtpClient cannot open a connection that is
            // encrypted from the start.
            smtp.Host = new PBString("smtp.mail.yahoo.com");
            #endregion
            #region Line #147
            
            smtp.Port = new PBInt(587);
            #endregion
            #region Line #148
            
            smtp.EnableSsl = new PBBoolean(true);
            #endregion
            #region Line #150
            
            try {
                #region Line #151
                
                #region Line #152
                
                // Send blocks through connect, login and submission for every To and Bcc address.
                smtp.Send(email);
                #endregion
                #endregion
            }
            catch (DivideByZeroException ) {
                #region Line #154
                
                // These handlers turn the matching .NET exceptions into PowerBuilder runtime
                // errors. The throw that follows makes sure control never reaches the true return
                // from here.
                PBRuntimeError.Throw(RuntimeErrorCode.DivideByZero);
                throw new Exception();
                #endregion
            }
            catch (NullReferenceException ) {
                #region Line #156
                
                PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
                throw new Exception();
                #endregion
            }
            catch (IndexOutOfRangeException ) {
                #region Line #158
                
                PBRuntimeError.Throw(RuntimeErrorCode.ArrayBoundsExceeded);
                throw new Exception();
                #endregion
            }
            catch (SmtpException ) {
                #region Line #159
                
                #region Line #160
                
                // Network, login and recipient failures raised as SmtpException or a subclass all
                // collapse into false, with no message shown.
                return new PBBoolean(false);
                #endregion
                #endregion
            }
            #endregion
            #region Line #164
            
            // Reaching this line means the server accepted the message, which does not confirm
            // delivery.
            return new PBBoolean(true);
            #endregion
        }
    }
}
