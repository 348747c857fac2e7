/*
 * Page class that requires session state and declares the form1 form control; its Page_Load is
 * empty, so the page adds no server-side behaviour of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Windows;
using ASP;
using System.Security.Cryptography;

//玩彩網站
//檔名：Default.aspx.cs

public partial class member_app_Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    //宣告
    protected System.Web.UI.HtmlControls.HtmlForm form1;



    protected void Page_Load(object sender, EventArgs e)
    {



       
    }

}
