/*
 * Printable list of the current user's wagers tagged with the PrintNo from the query string. After
 * the same session check as the list page, Page_Load reads PrintNo and GameType and points the
 * cancel button back to select_lt.aspx. On first load it opens the connection around ShowWagers.
 * ShowWagers picks the game's table and draw number, fetches every matching row in one query with
 * no paging, and renders an odds-note cell and an amount cell for each.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

public partial class member_app_today_wagers_print : System.Web.UI.Page
{
    /// <summary>
    /// 每頁顯示筆數
    /// </summary>
    private int PageRow = 5;
    /// <summary>
    /// 每頁顯示欄數
    /// </summary>
    private int PageCol = 1;
    public String mGameType = "";
    /// <summary>
    /// Opened only around ShowWagers on first load; ClsDataManage uses it through SetMyConnection.
    /// </summary>
    private OleDbConnection myConnection;
    /// <summary>
    /// Stays null when PrintNo is absent, and that null is then passed as the third query
    /// parameter.
    /// </summary>
    private String lPrintNo;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            mGameType = Request.QueryString["GameType"];

            myConnection = new OleDbConnection(Application["MySqlConn"].ToString());

            SystemItemClass sic = new SystemItemClass(Application["TimeZone"].ToString());
            sic.SqlConn = Application["MySqlConn"].ToString();

            //session管理
            if (!sic.User_Login_Verification(this.Page,Application["UserLogoutUrl"].ToString()))
            {
                // Ends the load when the session check fails, so nothing is rendered.
                return;
            }

            if (Request.QueryString["PrintNo"] != null)
            {
                lPrintNo = Request.QueryString["PrintNo"];
            }
            

            // A missing GameType throws here and is reported by the general alert below.
            String sGameType = this.Page.Request.QueryString["GameType"].ToUpper();
            // Apostrophes left by UrlEncode become %27 so the single-quoted script string stays
            // intact.
            btnCancel.Attributes.Add("onClick", "self.location='select_lt.aspx?GameType=" + HttpUtility.UrlEncode(sGameType).Replace("'", "%27") + "'");
            //判斷網路開牌及即時開獎結果
            switch (sGameType)
            {
                case "TM":
                    Session["UserTmXynd"].ToString(); 
                    break;
                case "D3":
                    Session["UserTmXynd"].ToString(); 
                    break;
                case "P3":
                    Session["UserTmXynd"].ToString(); 
                    break;
            }
            // Rows load on first request whatever the stop flags in session say.
            if (!this.Page.IsPostBack)
            {
                // ShowWagers catches its own exceptions, so Close still runs after a failed query.
                myConnection.Open();
                ShowWagers(sGameType, lPrintNo);
                myConnection.Close();
            }
        }
        catch (OleDbException oleException)
        {
            Response.Write(
                    "<script>alert('提示信息！ " +
                    oleException.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");

            return;
        }
        catch (Exception ex)
        {
            Response.Write(
                "<script>alert('错误信息！ " +
                ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
    }

    /// <summary>
    /// 今日投注單
    /// </summary>
    private void ShowWagers(String vGameType, String vPrintNo)
    {
        int ItemCount = 0;
        Double vAllTotal = 0;
        try
        {
            String Sql = "";
            object vDateNo = null;

            switch (vGameType)
            {
                // Same three tables as the list page, plus chipNo and a third ? parameter for
                // PrintNo.
                case "TM":
                    Labtmwinno.InnerHtml = Session["tmwinno"].ToString();
                    Sql = "SELECT  sysid,chipNo, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM tmWin WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ? and PrintNo = ?  ORDER BY sysid DESC ";
                    vDateNo = Session["tmwinno"];
                    break;
                case "D3":
                    Labtmwinno.InnerHtml = Session["D3winno"].ToString();
                    Sql = "SELECT  sysid,chipNo, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM D3Win WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ? and PrintNo = ?  ORDER BY sysid DESC ";
                    vDateNo = Session["D3winno"];
                    break;
                case "P3":
                    Labtmwinno.InnerHtml = Session["P3winno"].ToString();
                    Sql = "SELECT  sysid,chipNo, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM P3Win WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ? and PrintNo = ?  ORDER BY sysid DESC ";
                    vDateNo = Session["P3winno"];
                    break;
            }

            DataSet ds = new DataSet();
            ClsDataManage clsManageTran = new ClsDataManage(Application["TimeZone"].ToString());
            clsManageTran.SetMyConnection = myConnection;
            // Arguments must follow the ? order in Sql, namely draw number, user id, then PrintNo;
            // all matching rows come back in one set.
            clsManageTran.GetDataSet(ref ds, Sql, vDateNo, Session["UserId"], vPrintNo);

            // Each fetched row becomes one table row, newest sysid first, with no row limit.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                HtmlTableRow list_row = new HtmlTableRow();

                DataRow dr = ds.Tables[0].Rows[i];
                
                HtmlTableCell c1 = new HtmlTableCell();
                // TmTypePl must parse as a decimal and is shown with format 0.###, so 8.500 shows
                // as 8.5.
                c1.InnerHtml = "<P  class=\"tdbg\"  align=\"center\"><font color=\"#800000\"> " + dr["tmnoMemo"].ToString()
                    + " </font><font color=\"000000\"> @ </font><font color=\"#800000\">" + Decimal.Parse(dr["TmTypePl"].ToString()).ToString("0.###") + "  </font></P>";
                list_row.Controls.Add(c1);

                HtmlTableCell c2 = new HtmlTableCell();
                c2.InnerHtml = "<P  class=\"tdbg\"  align=\"right\"><FONT color=\"#000000\">" + dr["tmje"].ToString() + "</FONT></P>";
                list_row.Controls.Add(c2);

                list_row.Attributes.Add("class", "list_cen");

                ItemCount = ItemCount + 1;
                // tmje must parse as a number; a non-numeric value throws, and the catch stops
                // rendering the remaining rows.
                vAllTotal = vAllTotal + Double.Parse(dr["tmje"].ToString());

                if (list_row.Controls.Count > 0)
                {
                    TabTbody.Controls.Add(list_row);
                }
            }
            ds.Dispose();
        }
        catch (OleDbException oleException)
        {
            // Errors surface as the same single-line alerts used on the list page.
            Response.Write(
                    "<script>alert('提示信息！ " +
                    oleException.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");

            return;
        }
        catch (Exception ex)
        {
            Response.Write(
                "<script>alert('错误信息！ " +
                ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
    }
}
