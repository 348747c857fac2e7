/*
 * User control that holds a company name string, which callers set and read through the CoName
 * property; loading it does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class member_app_WebPageFoot : System.Web.UI.UserControl
{
    private String mCoName;
    public string CoName
    {
        get { return mCoName;}
        set { mCoName= value; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
