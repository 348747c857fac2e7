/*
 * User control that exposes a settable CoName string, stored in mCoName; its load handler does no
 * work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class member_app_Web_PageFootCont : System.Web.UI.UserControl
{
    private String mCoName;
    public String CoName
    {
        get { return mCoName; }
        set { mCoName = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
