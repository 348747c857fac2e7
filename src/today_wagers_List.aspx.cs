/*
 * Lists the current user's wagers for the game named by GameType, one page at a time. Page_Load
 * verifies the session, fills the header and reads PageRow and Pageid from the query string. On
 * first load, while a stop flag reads play, it opens the shared connection around ShowWagers.
 * ShowWagers picks the game's table and draw number, fetches one page of rows and the total count
 * through ClsDataManage, and has ShowPageNo build the page selector. It then renders each row as
 * table cells while summing tmje.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

/// <summary>
/// 今日投注單
/// </summary>
public partial class member_app_today_wagers_List : System.Web.UI.Page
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
    /// Opened in Page_Load and shared with ClsDataManage through SetMyConnection, so ShowWagers
    /// must run between Open and Close.
    /// </summary>
    private OleDbConnection myConnection;
    /// <summary>
    /// 1-based page number; ShowWagers overwrites it with its argument.
    /// </summary>
    private int NowPage;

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
                // A failed session check ends the load here, leaving the header, paging and list
                // unset.
                return;
            }

            // Expects a verified session to hold UserId and MoneyName; a missing one throws, and
            // the general catch below reports it.
            TxtUsername.InnerHtml = Session["UserId"].ToString();
            LabBzname.InnerHtml = Session["MoneyName"].ToString();

            //每頁顯示筆數
            if (Request.QueryString["PageRow"] == null || Request.QueryString["PageRow"] == "")
                PageRow = int.Parse(Application["PageRowNumberList"].ToString());
            else 
                PageRow = int.Parse(Request.QueryString["PageRow"].ToString());

            // Pageid defaults to 1 when absent. An empty or non-numeric Pageid, like a non-numeric
            // PageRow above, throws FormatException and ends in the general alert.
            if (Request.QueryString["Pageid"] == null)
            {
                NowPage = 1;
            }
            else
            {
                NowPage = int.Parse(Request.QueryString["Pageid"]);
            }


            // A missing GameType makes ToUpper throw here, which is reported by the general alert.
            String sGameType = this.Page.Request.QueryString["GameType"].ToUpper();
            // UrlEncode can leave apostrophes unescaped, so they are replaced by %27 to keep the
            // single-quoted script string intact.
            btnCancel.Attributes.Add("onClick", "self.location='select_lt.aspx?GameType=" + HttpUtility.UrlEncode(sGameType).Replace("'", "%27") + "'");

            String sXynd = "";
            //判斷網路開牌及即時開獎結果
            switch (sGameType)
            {
                // Every listed game shows the UserTmXynd session value; any other GameType leaves
                // xynd empty.
                case "TM":
                    sXynd = Session["UserTmXynd"].ToString(); 
                    break;
                case "D3":
                    sXynd = Session["UserTmXynd"].ToString(); 
                    break;
                case "P3":
                    sXynd = Session["UserTmXynd"].ToString();
                    break;
            }
            xynd.InnerHtml = sXynd;

            //開局狀態
            if(Session["TMStop"]=="play" || Session["P3Stop"]=="play" || Session["D3Stop"]=="play")
            {
                // The list is built only when a stop flag reads play and the request is not a
                // postback; otherwise the table stays empty.
                if (!this.Page.IsPostBack)
                {                   
                    // ShowWagers catches its own exceptions, so Close here still runs when a query
                    // fails.
                    myConnection.Open();
                    ShowWagers(sGameType, NowPage);                    
                    myConnection.Close();
                }
            }
        }
        catch (OleDbException oleException)
        {
            // Database errors appear as a browser alert. Apostrophes and CRLF in the message
            // become spaces so the single-quoted script literal stays unbroken on one line.
            Response.Write(
                    "<script>alert('提示信息！ " + 
                    oleException.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");

            return;
        }
        catch (Exception ex)
        {
            // Any other failure, such as a parse error or a missing session key, gets the same
            // kind of alert with a different prefix.
            Response.Write(
                "<script>alert('错误信息！ " + 
                ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ")+"')</script>");
            return;
        }       
    }
 
    /// <summary>
    /// 分頁設定
    /// </summary>
    private void ShowPageNo(int vPageRowCount, long vRecordStartId, long vGetRecordCount )
    {  
        try
        {
            // Example: 12 records at 5 per page gives ceiling(2.4) = 3 pages; the decimal cast
            // keeps the division from truncating. A page size of 0 throws DivideByZeroException,
            // which is caught below.
            long pageCount = (long)decimal.Ceiling((decimal)vGetRecordCount / vPageRowCount);

            // vRecordStartId is the zero-based row offset ShowWagers computed, so ceiling plus one
            // gives the 1-based page: offset 10 at 5 per page gives page 3.
            long pageNo = (long)decimal.Ceiling((decimal)vRecordStartId / vPageRowCount) + 1;

            // The selector is rebuilt only on first load, while the total-pages label is set every
            // time.
            if (!this.Page.IsPostBack)
            {
                DDPage.Items.Clear();
                // Zero records add no items, leaving the selector empty.
                for (int j = 0; j < pageCount; j++)
                {
                    DDPage.Items.Add((j + 1).ToString());
                }

                // Clamps the selection when the requested page is past the end; for example,
                // Pageid 5 with 3 pages selects 3.
                if (pageNo > pageCount)
                {
                    DDPage.Value = pageCount.ToString();
                }
                else
                {
                    DDPage.Value = pageNo.ToString();
                }
            }
            ContSumPage.Text = pageCount.ToString();
        } 
        catch (OleDbException oleException)
        {
            // Unlike the other alerts, these begin the message with a JavaScript \r escape, so it
            // starts on a new line in the alert box.
            Response.Write(
                    "<script>alert('提示信息！ \\r" +
                    oleException.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + " ')</script>");

            return;
        }
        catch (Exception ex)
        {
            Response.Write(
                "<script>alert('错误信息！ \\r" +
                ex.Message.ToString().Replace("'", " ").Replace("\r\n", " ") + "')</script>");
            return;
        }
 
    }

    /// <summary>
    /// 今日投注單
    /// </summary>
    private void ShowWagers(String vGameType, int vNowPage)
    {
        NowPage = vNowPage;
        int ItemCount = 0;
        // Running sum of tmje over the rows shown on this page only, not over the whole day.
        Decimal vAllTotal = 0;
        try
        {
            String Sql = "";
            String vWhere = "";
            String vTable = "";
            object vDateNo = null;
            //判斷網路開牌及即時開獎結果
            switch (vGameType)
            {
                // Each game has its own table and session draw number. The select and the count
                // share one where-clause whose two positional ? parameters are the draw number and
                // then the user id, matching the argument order below.
                case "TM":
                    Labtmwinno.InnerHtml = Session["tmwinno"].ToString();
                    // Ordered newest first by sysid, so page 1 holds the latest wagers.
                    Sql = "SELECT  sysid, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM tmWin WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?  ORDER BY sysid DESC ";
                    vWhere = "ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?";
                    vDateNo = Session["tmwinno"];
                    // vTable is used only by the count query.
                    vTable = "tmwin";
                    break;
                case "D3":
                    Labtmwinno.InnerHtml = Session["D3winno"].ToString();
                    Sql = "SELECT  sysid, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM D3Win WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?  ORDER BY sysid DESC ";
                    vWhere = "ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?";
                    vDateNo = Session["D3winno"];
                    vTable = "d3win";
                    break;
                case "P3":
                    Labtmwinno.InnerHtml = Session["P3winno"].ToString();
                    Sql = "SELECT  sysid, tmDateNo, TmTypeId, TmNoMemo,tmno,userDate, tmnouser,tmje, TmTypePl FROM P3Win WHERE ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?  ORDER BY sysid DESC ";
                    vWhere = "ManageDelete =0 and manageover = 0 and tmDateNo = ? and UserId = ?";
                    vDateNo = Session["P3winno"];
                    vTable = "p3win";
                    break;
            }

            DataSet ds = new DataSet();
            ClsDataManage clsManageTran = new ClsDataManage(Application["TimeZone"].ToString());
            // Hands over the connection Page_Load already opened, so ClsDataManage works on it
            // rather than opening its own.
            clsManageTran.SetMyConnection = myConnection;
            
            // Offset and row count for GetDataSetList: page 3 with PageRow 5 and PageCol 1 gives
            // offset (3-1)*5*1 = 10 and count 5.
            int vSelect = ((vNowPage - 1) * PageRow * PageCol);
            Int64 vRowCount = (PageRow * PageCol);
            clsManageTran.GetDataSetList(ref ds, Sql, vSelect, vRowCount, vDateNo, Session["UserId"]);
            // Total number of matching rows across all pages, with the same filter and parameters,
            // aliased as t; it sizes the page selector.
            Int64 recordCount=clsManageTran.GetRecordCount(this.Page, vTable + " as t ", "where " + vWhere, vDateNo, Session["UserId"]);
            
            //分頁設定
            ShowPageNo(PageRow * PageCol, vSelect, recordCount);
            
            // Lays the fetched rows into a PageRow by PageCol grid. Index row*PageCol+col walks
            // them in order, and slots past the last fetched row are skipped.
            for (int row = 0; row < PageRow; row++)
            {
                HtmlTableRow list_row = new HtmlTableRow();

                for (int col = 0; col < PageCol; col++)
                {
                    int RowNo = row * PageCol + col;
                    if (RowNo < ds.Tables[0].Rows.Count && RowNo > -1)
                    {
                        DataRow dr = ds.Tables[0].Rows[RowNo];

                        HtmlTableCell c1 = new HtmlTableCell();
                        // userDate must parse as a date, shown as HH:mm; a bad value throws,
                        // rendering stops, and rows already added stay in the table.
                        c1.InnerHtml = "<P  class=\"tdbg\" align=\"center\"><FONT color=\"#000080\">" + dr["sysid"].ToString() + "  </font><br><font color=\"#800000\">"
                            + DateTime.Parse(dr["userDate"].ToString()).ToString("HH:mm") + "</FONT></P>";
                        list_row.Controls.Add(c1);
        
                        c1 = new HtmlTableCell();
                        // Format 0.### drops trailing zeros, so 1.950 shows as 1.95 and 2.000
                        // shows as 2.
                        c1.InnerHtml = "<P  class=\"tdbg\"  align=\"center\"><font color=\"#800000\"> " + dr["tmnoMemo"].ToString() 
                            + " </font><font color=\"000000\"> @ </font><font color=\"#800000\">"+Decimal.Parse(dr["TmTypePl"].ToString()).ToString("0.###")+"  </font></P>";
                        list_row.Controls.Add(c1);

                        c1 = new HtmlTableCell();
                        // tmje is shown as stored but is also parsed as a decimal for the total,
                        // so it must be numeric.
                        c1.InnerHtml = "<P  class=\"tdbg\"  align=\"right\"><FONT color=\"#000000\">" + dr["tmje"].ToString() + "</FONT></P>";
                        list_row.Controls.Add(c1);
        
                        list_row.Attributes.Add("class", "list_cen");

                        ItemCount = ItemCount + 1;
                        vAllTotal = vAllTotal + Decimal.Parse(dr["tmje"].ToString());
                    }
                }
                // Rows with no data are not added, so a short last page renders fewer rows.
                if (list_row.Controls.Count > 0)
                {
                    TabTbody.Controls.Add(list_row);
                }
            }
            ds.Dispose();
            
            // Shows the page total; for example, amounts 100 and 50.5 give 150.5.
            LabTje.Text = vAllTotal.ToString();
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
}
