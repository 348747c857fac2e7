/*
 * Rules page. It hides the TM, D3 and P3 game options whose flag in the application's SysTm3DP3
 * string is "0", disables those that the sysUser query flags mark "0", and checks the first game
 * enabled in both. When the session has a UserId, it then copies that game's odds note from
 * session into mTmMessage with quotes escaped. It also loads the company agreement HTML into
 * Roul_lt.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class chk_rule : System.Web.UI.Page
{
    public String mTmMessage = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // SysTm3DP3 must hold at least three characters, one flag per game in TM, D3, P3 order;
        // Substring throws on a shorter string.
        String SysTm3DP3 = Application["SysTm3DP3"].ToString();
        String vGameType = "";

        if (SysTm3DP3.Substring(0, 1) == "0")
        {
            // VISIBILITY hidden keeps the element's space in the layout, unlike display none.
            pgame_typeTm.Style.Add("VISIBILITY", "hidden");
        }
        if (SysTm3DP3.Substring(1, 1) == "0")
        {
            pgame_typeD3.Style.Add("VISIBILITY", "hidden");
        }

        if (SysTm3DP3.Substring(2, 1) == "0")
        {
            pgame_typeP3.Style.Add("VISIBILITY", "hidden");
        }

        // sysUser uses the same three-position flag layout. Without it, no option is checked and
        // vGameType stays empty.
        if (Request.QueryString["sysUser"] != null)
        {
            String oSysUser = Request.QueryString["sysUser"].ToString();

            if (oSysUser.Substring(0, 1) == "0")
            {
                game_typeTm.Disabled = true;
            }

            if (oSysUser.Substring(1, 1) == "0")
            {
                game_typeD3.Disabled = true;
            }

            if (oSysUser.Substring(2, 1) == "0")
            {
                game_typeP3.Disabled = true;
            }
            
            // Only the first game allowed by both strings is checked. Example: SysTm3DP3 "011"
            // with sysUser "110" gives D3, because TM is off system-wide and P3 is off for the
            // user.
            if(oSysUser.Substring(0, 1) == "1" && SysTm3DP3.Substring(0, 1) == "1")
            {
                game_typeTm.Checked = true;
                vGameType = "TM"; 
            }
            else if (oSysUser.Substring(1, 1) == "1" && SysTm3DP3.Substring(1, 1) == "1")
            {
                game_typeD3.Checked = true;
                vGameType = "D3"; 
            }
            else if (oSysUser.Substring(2, 1) == "1" && SysTm3DP3.Substring(2, 1) == "1")
            {
                game_typeP3.Checked = true;
                vGameType = "P3"; 
            }
        }


        // Without a UserId, the message and agreement are skipped, but the game options above are
        // still set.
        if (Session["UserId"] == null) {return;}

        //載入賠率說明
        switch (vGameType.ToLower())
        {
            case "tm":
                mTmMessage = Session["TmMessage"].ToString(); 
                break;
            case "d3":
                mTmMessage = Session["D3Message"].ToString(); 
                break;
            case "p3":
                mTmMessage = Session["P3Message"].ToString(); 
                break;
        }
        // Backslash-escaping both quote kinds lets mTmMessage sit inside a quoted JavaScript
        // string literal.
        mTmMessage = mTmMessage.Replace("\"", "\\\"");
        mTmMessage = mTmMessage.Replace("'", "\\'");
            ClsDataManage clsManageTran = new ClsDataManage(Application["TimeZone"].ToString());
            clsManageTran.SqlConn = Application["MySqlConn"].ToString();
            clsManageTran.load();
            String vAgreement = "";
            // Looked up by the session company number; Roul_lt is filled only when the call
            // reports success, otherwise it keeps its markup content.
            bool ok = clsManageTran.CoInfo_CoAgreement(Session["Cono"].ToString(), ref vAgreement);
            if (ok)
            {
                Roul_lt.InnerHtml = vAgreement;
            }

            clsManageTran.Unload();
            clsManageTran = null;

    }
}
