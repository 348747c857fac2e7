using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



using ASP;
using System.Security.Cryptography;
//###########################################################################
public partial class member_app_WebLoginRefreshShow : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
  //===========================================================================
  //玩彩網站
  //檔名：WebLoginRefreshShow.aspx.cs
  //===========================================================================
    //宣告
  protected System.Web.UI.HtmlControls.HtmlForm form1;

  //===========================================================================
  protected void Page_Load(object sender, EventArgs e)
  {
  }
}
