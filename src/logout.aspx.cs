/*
 * Logout page. When no UserId is in session, it deletes the session record by session ID.
 * Otherwise it calls admin_UserLineOut with the session's company number, agent value "0" and user
 * ID. In both cases it unloads ClsDataManage, then clears and abandons the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class member_app_logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ClsDataManage clsManageTran = new ClsDataManage(Application["TimeZone"].ToString());
        clsManageTran.SqlConn = (Application["MySqlConn"].ToString());
        clsManageTran.load();
       
        if (Session["UserId"] == null)
        {
            clsManageTran.SessionDelete(Session.SessionID, "Userid");
        }
        else
        {
            String vAgents;
            String vCoNo = "";
            String UserId = Session["UserId"].ToString();

            vCoNo = Session["CoNo"].ToString();

            vAgents = "0";

            clsManageTran.admin_UserLineOut(vCoNo,vAgents,UserId);
        
        }

        clsManageTran.Unload();
        clsManageTran = null;
        // The session is emptied only after the database calls, because those calls read UserId
        // and CoNo from it.
        Session.Clear();
        Session.RemoveAll();
        Session.Abandon(); 
    }
}
