/*
 * Writes one page of the signed-in user's current-draw wagers for one game as a script block for
 * the parent frame. Page_Load checks login, opens the shared connection, turns the sa and Pageid
 * query values into a start row and page size, and calls Show_Data. Show_Data picks a per-game
 * query, fetches that page on the same connection and hands it to ShowDataList, which writes the
 * rows as a JavaScript array. Errors become an alert script, and the finally block closes the
 * connection.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ASP;
using System.Windows;

//=======================================================================================
public partial class member_app_today_wagers_List_Sub : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
  /// <summary>
  /// Opened in Page_Load and used by Show_Data through ClsDataManage, so it must stay open until
  /// Show_Data returns.
  /// </summary>
  OleDbConnection myConnection;
  int NowPage;
  int PageRow = 10;
  int PageCol = 1;

  //===========================================================================
  protected void Page_Load(object sender, EventArgs e)
  {
    try
    {
      myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
      SystemItemClass itemClass = new SystemItemClass(Application["TimeZone"].ToString());
      itemClass.SqlConn = Application["MySqlConn"].ToString();

      // On failed verification the method returns early, but the finally block still runs and
      // closes the connection that was never opened.
      if (!itemClass.User_Login_Verification(this.Page, Application["UserLogoutUrl"].ToString()))
        return;

      string UserId = (Session["UserId"]).ToString();

      myConnection.Open();




      //聲明變量
      String gFState = "0";
      int vPageRowCount = PageRow;
      int vStartPageId = 0;

    
      if (!string.IsNullOrEmpty(Request.QueryString["sa"]))
      {
        // A non-numeric sa throws FormatException, which the general catch turns into an alert.
        vPageRowCount =int.Parse( Request.QueryString["sa"]);
      }

      if (!string.IsNullOrEmpty(Request.QueryString["Pageid"]))
      {
         NowPage = int.Parse(Request.QueryString["Pageid"]);
      }
      else
      {
        NowPage = 1;
      }

      // Zero-based first row of the requested page; for example Pageid 3 with no sa gives (3 - 1)
      // * 10 = 20.
      vStartPageId = (NowPage - 1) * vPageRowCount;


      // A missing GameType makes ToUpper throw, ending in the alert; any value other than TM, D3
      // or P3 leaves fsql empty when it reaches GetDataSetList.
      string GameType = this.Page.Request.QueryString["GameType"].ToUpper();
      //取得數據
      Show_Data(GameType, UserId, gFState, vStartPageId, vPageRowCount);



    }
    catch (OleDbException ex)
    {
      Response.Write("<script>alert('提示信息！ \\r\\n" + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
      return;
    }
    catch (Exception ex)
    {
      Response.Write("<script>alert('提示信息！ \\r\\n" + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
      return;
    }
    finally
    {
      myConnection.Close();
    }
  }



  //===========================================================================
  //取得數據
  private void Show_Data(string vGameType, string vUserId, string vFState, int vRecordStartId, int vPageRowCount)
  {
    long fRecordStartId = vRecordStartId;
    long fPageRowCount = vPageRowCount;
    string fsql = "";

   
    string strSQLwhere = "";

    //查詢
    switch (vGameType)
    {

      // Each case uses its own view and its own session key for the draw number, but the same user
      // filter, columns and newest-first order.
      case "TM":
        fsql = "SELECT  sysid,  ChipEdit " +
                            "FROM v_tmWin_small " +
                             "WHERE ManageDelete =0 and manageover = 0 and tmDateNo =" + SqlNumber(Session["tmwinno"]) +        //tmDateNo
                           " and UserId='" + SqlText(Session["UserId"])  + "'" +
                           strSQLwhere +
                           "  ORDER BY sysid DESC ";
        break;

      case "D3":
        fsql = "SELECT  sysid,  ChipEdit " +
                           "FROM v_d3Win_small " +
                            "WHERE ManageDelete =0 and manageover = 0 and tmDateNo =" + SqlNumber(Session["D3winno"])  +        //tmDateNo
                          " and UserId='" + SqlText(Session["UserId"])  + "'" +
                          strSQLwhere +
                          "  ORDER BY sysid DESC ";

        break;

      case "P3":
         fsql = "SELECT  sysid,  ChipEdit " +
                           "FROM v_p3Win_small " +
                            "WHERE ManageDelete =0 and manageover = 0 and tmDateNo =" + SqlNumber(Session["P3winno"])  +        //tmDateNo
                          " and UserId='" + SqlText(Session["UserId"])  + "'" +
                          strSQLwhere +
                          "  ORDER BY sysid DESC ";

        break;

    }




   
    DataSet Wagers_DS = new DataSet();
    ClsDataManage ClsDM = new ClsDataManage(Application["TimeZone"].ToString());
    ClsDM.SetMyConnection = myConnection;
    ClsDM.GetDataSetList(ref Wagers_DS, fsql, fRecordStartId, fPageRowCount);
    ShowDataList(Wagers_DS);


    Wagers_DS.Clear();
    Wagers_DS.Dispose();

  }
  //----------------------------------------------------------------------------
  //顯示數據
  private void ShowDataList(DataSet vDSwagers)
  {
    try
    {
       //是否有修改
      bool blEdit = false;
      string strChipEdit = "";


      Response.Write("<script language=\"javascript\" type=\"text/javascript\">\n\r");
      // An empty page still emits an empty lDataRow and a ShowTableData call with flag 0.
      int fCnt = vDSwagers.Tables[0].Rows.Count;
      Response.Write("var lDataRow=new Array();\n\r ");
      for (int fi = 0; fi < fCnt; fi++)
      {
        DataRow fRow = vDSwagers.Tables[0].Rows[fi];
        strChipEdit = fRow["ChipEdit"].ToString();
        // Each entry is a two-element array of sysid and ChipEdit, both written as raw script
        // literals.
        Response.Write("lDataRow[" + fi + "]=new Array(" + fRow["sysid"] + "," + strChipEdit + ");\n\r");
        // Only the exact text 1 sets the edit flag, so one edited row among many is enough.
        if (strChipEdit == "1")
        {
          blEdit = true;
        }
      }


      vDSwagers.Clear();
      vDSwagers.Dispose();

     
      if (blEdit)
      {
        // The parent page receives lDataRow, each row's sysid and ChipEdit, plus a flag, 1 when a
        // wager was edited and 0 otherwise.
        Response.Write("parent.ShowTableData(lDataRow,1);\n\r");
      }
      else
      {
        Response.Write("parent.ShowTableData(lDataRow,0);\n\r");
      }
     
      Response.Write("</script>\n\r");
    }
    catch (OleDbException ex)
    {
      Response.Write("<script>alert('提示信息！ \\r\\n" + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");
      return;
    }
    catch (Exception ex)
    {
      Response.Write("<script>alert('提示信息！ \\r\\n" + ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
      return;
    }
  }
  //----------------------------------------------------------------------------
  //SQL文字值
  private static string SqlText(object vValue)
  {
    // Doubles each single quote so the value stays inside the quoted literal, for example a'b
    // becomes a''b; a null value converts to an empty string.
    return Convert.ToString(vValue).Replace("'", "''");
  }
  //----------------------------------------------------------------------------
  //SQL數字值
  private static string SqlNumber(object vValue)
  {
    long fValue;
    // Text that parses as a long is echoed back, so 42 stays 42, while null or text such as 4x
    // becomes NULL, and tmDateNo = NULL matches no row.
    if (vValue != null && long.TryParse(vValue.ToString(), out fValue))
      return fValue.ToString();
    return "NULL";
  }
}
