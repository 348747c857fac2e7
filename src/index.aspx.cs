/*
 * Page class that requires session state and declares the Head1 head control; its Page_Load runs
 * no code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ASP;
public partial class Main : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
