/*
 * Login page. On first load it takes the company name from the database when ExclusiveModeUse is
 * "1", or from the global resource file otherwise. The database path can also redirect to
 * WebUpdateNet.aspx with an update time and message. On the login button it trims the inputs and
 * encodes user name plus password with ClsEncrypt. It checks the result through
 * SystemItemClass.User_Login on a connection opened only for that call, then redirects according
 * to the returned code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

/// <summary>
/// 登入畫面
/// </summary>
public partial class member_app_WebLoginA : System.Web.UI.Page
{
    public String mCoName = "";
    private OleDbConnection myConnection;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The connection is created on every request but opened only in CmdLongin_Click. It is
        // kept in a field so that the click handler, which runs after Page_Load on a postback, can
        // use it.
        myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

        if (!this.Page.IsPostBack)
        {
            if (Application["ExclusiveModeUse"].ToString() == "1")
            {
                ClsDataManage clsManageTran = new ClsDataManage(Application["TimeZone"].ToString());
                clsManageTran.SqlConn = Application["MySqlConn"].ToString();
                clsManageTran.load();
                
                String oCoName = "";
                String sMessage = null, sUpdateTime = "";
                bool oUpdate = false;
                // Passes 0 as the first argument. On return oFound tells whether company info was
                // found and oUpdate whether an update notice applies, with the name, message and
                // time filled in by reference.
                bool oFound = clsManageTran.CoInfo_UpateNet(0, ref oUpdate, ref oCoName, ref sMessage, ref sUpdateTime);

                clsManageTran.Unload(); clsManageTran = null;

                if (oFound)
                {
                    if (oUpdate == true)
                    {
                        DateTime dUpdateTime = DateTime.Parse(sUpdateTime);
                        // sUpdateTime must parse as a DateTime or Parse throws; only hours and
                        // minutes are passed on. The false argument keeps the request running, so
                        // mCoName is still set below.
                        Response.Redirect("WebUpdateNet.aspx?UpdateTime=" + dUpdateTime.ToString("HH:mm") + "&Message="+sMessage, false);  
                    }

                    mCoName = oCoName;
                }
            }
            else
            {
                mCoName = this.GetGlobalResourceObject("Resource", "CoName").ToString();
            }
        }
    }

    protected void CmdLongin_Click(object sender, EventArgs e)
    {
        string username, password;
        username = TxtUsername.Value.Trim();
        password = TxtPassword.Value.Trim();

        // An empty user name ends the handler with no message and no database access; an empty
        // password is not checked.
        if (string.IsNullOrEmpty(username))
        {
            return;
        }

        myConnection.Open();

        ClsEncrypt crypt = new ClsEncrypt();
        // The string that gets encoded is the user name followed by the password, not the password
        // alone; the key and mode arguments are fixed literals.
        String EncryPassWord = crypt.EncryptToNum(username + password, "01234567", "1");
        SystemItemClass sic = new SystemItemClass();
        String sUserData = "";
        String sLoginResult;
        // finally closes the connection even if User_Login throws; the exception then propagates
        // and no redirect is issued.
        try
        {
            sLoginResult = sic.User_Login(this.Page, username, EncryPassWord, ref sUserData, myConnection);
        }
        finally
        {
            myConnection.Close();
        }

        // Codes 0, 1 and 2 all go to w8loginok.aspx with the code as MessageStr, and "ok" goes to
        // Main.aspx with the user data returned by reference. Any other value leaves the user on
        // this page.
        switch (sLoginResult)
        {
            #region 返回值（=0:存在资料库）
            case "0":
                Response.Redirect("w8loginok.aspx?MessageStr=0", false);
                break;
            #endregion

            #region 返回值（=1:存在集合）
            case "1":
                Response.Redirect("w8loginok.aspx?MessageStr=1", false);
                break;
            #endregion

            #region 返回值（=2:未存在集合）
            case "2":
                Response.Redirect("w8loginok.aspx?MessageStr=2", false);
                break;
            #endregion

            #region 返回值（=ok:已轉入主畫面）
            case "ok":
                Response.Redirect("Main.aspx?sysUser=" + sUserData, false);
                break;
            #endregion

            default: break;
        }

        // Runs after the switch on every path, including unknown codes. Because the redirects pass
        // false, this line still executes before the response ends.
        Session["SysTitle"] = this.GetGlobalResourceObject("Resource", "SysTitle").ToString();
    }
}
