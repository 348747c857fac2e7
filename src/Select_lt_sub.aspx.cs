/*
 * Fills public fields with per-game display values for a member who passes the login check. The
 * GameType query value is uppercased and decides which session keys fill the message, stop time
 * and the two win fields. The TM, D3 and P3 cases all read the same UserTmXynd key. Any other game
 * type leaves those fields as empty strings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class member_app_Select_lt_sub : System.Web.UI.Page
{
    public String mUserId = "";
    public String mUserXynd = "";
    public String mMoneyName = "";
    public String mMessage = "";
    public String mStopTime = "";
    public String mtmwinno = "";
    public String mtmwinName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        SystemItemClass mySystemItem = new SystemItemClass(Application["TimeZone"].ToString());
        mySystemItem.SqlConn = Application["MySqlConn"].ToString();
        // When the verification call returns false the page returns before reading the session, so
        // every field keeps its empty default.
        if (!mySystemItem.User_Login_Verification(this.Page, Application["UserLogoutUrl"].ToString())) return;
        String sGameType = this.Page.Request.QueryString["GameType"].ToUpper();
        mUserId = Session["UserId"].ToString();
        mMoneyName = Session["MoneyName"].ToString();
        // The switch compares the uppercased value, so "tm", "Tm" and "TM" all select the TM case.
        switch (sGameType)
        {
            case "TM":
                mUserXynd = Session["UserTmXynd"].ToString();
                mMessage = Session["TmMessage"].ToString();
                mStopTime = Session["TmStopTime"].ToString();
                mtmwinno = Session["tmwinno"].ToString();
                mtmwinName = Session["tmwinName"].ToString();
                break;

            case "D3":
                mUserXynd = Session["UserTmXynd"].ToString();
                mMessage = Session["D3Message"].ToString();
                mStopTime = Session["D3StopTime"].ToString();
                mtmwinno = Session["D3winno"].ToString();
                mtmwinName = Session["D3winName"].ToString();
                break;

            case "P3":
                mUserXynd = Session["UserTmXynd"].ToString();
                mMessage = Session["P3Message"].ToString();
                mStopTime = Session["P3StopTime"].ToString();
                mtmwinno = Session["P3winno"].ToString();
                mtmwinName = Session["P3winName"].ToString();
                break;


            default:
                break;
        }
        
       
        

    }
}
