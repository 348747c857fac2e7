/*
 * Reads the GameType query value, upper-cases and URL-encodes it, and hands it on to the embedded
 * frame's source and to the wagers-list link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class member_app_select_lt : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //投注開牌區
        String sGameTypeUrl = HttpUtility.UrlEncode(this.Page.Request.QueryString["GameType"].ToUpper());
        IFrameSelectLt.Attributes.Add("src", "Select_lt_sub.aspx?GameType=" + sGameTypeUrl);

        // PageRow is left empty, so the list page falls back to its application default row count.
        wagers_list.HRef = "today_wagers_list.aspx?GameType=" + sGameTypeUrl + "&PageRow=";
    }
}
