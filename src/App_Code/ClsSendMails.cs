using System;
using System.Net;
using System.Net.Mail;

/// <summary>
/// 發送郵件
/// </summary>
public class ClsSendMails
{
    /// <summary>
    /// Sends one mail through vSmtp, signing in with vUser when it is given; vHtml "1" sends the
    /// body as HTML, else as plain text. False when the mail can't be sent.
    /// </summary>
    public bool SendMails(String vFrom, String vTo, String vSmtp, String vUser, String vPassword,
        String vTitle, String vBody, String vHtml)
    {
        try
        {
            MailMessage mail = new MailMessage(vFrom, vTo, vTitle, vBody);
            mail.IsBodyHtml = vHtml == "1";
            mail.BodyEncoding = System.Text.Encoding.UTF8;
            mail.SubjectEncoding = System.Text.Encoding.UTF8;
            SmtpClient client = new SmtpClient(vSmtp);
            if (!String.IsNullOrEmpty(vUser))
            {
                client.Credentials = new NetworkCredential(vUser, vPassword);
            }
            client.Send(mail);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
