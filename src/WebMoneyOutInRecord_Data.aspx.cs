/*
 * On every load, writes an empty JavaScript script element into the response ahead of the rendered
 * page; nothing else runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class member_app_WebMoneyOutInRecord_Data : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Write("<script language=\"JavaScript\">");
        Response.Write("</script>");
    }
}
