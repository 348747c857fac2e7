/*
 * Signs members in and keeps their UserOnline row, which ties a member to one live session.
 * User_Login runs on a connection owned by the caller. It checks password and account state and
 * refuses while another session of the member was seen within the session timeout. Otherwise it
 * replaces the online row and loads the member's company, currency, credit and each game's current
 * draw into the session. User_Login_Verification opens its own connection from SqlConn, refreshes
 * that row's LastTime and redirects to the logout URL when the row is gone. VipUserAdd inserts one
 * member account.
 */
using System;
using System.Data.OleDb;
using System.Web.SessionState;
using System.Web.UI;

/// <summary>
/// 會員登入、登入驗證及開戶
/// </summary>
public class SystemItemClass
{
    /// <summary>
    /// Hour offset from UTC as text, e.g. "8"; null after the parameterless constructor, in which
    /// case SiteNow reads the application value instead.
    /// </summary>
    private String mTimeZone;
    /// <summary>
    /// Read only by User_Login_Verification; User_Login and VipUserAdd take their connection as an
    /// argument.
    /// </summary>
    private String mSqlConn;

    public SystemItemClass()
    {
    }

    public SystemItemClass(String vTimeZone)
    {
        mTimeZone = vTimeZone;
    }

    public String SqlConn
    {
        get { return mSqlConn; }
        set { mSqlConn = value; }
    }

    /// <summary>
    /// 網站時間：UTC 加上時區（未給時區時取 Application["TimeZone"]）
    /// </summary>
    private DateTime SiteNow(Page vPage)
    {
        // Example: "8" with UtcNow at 12:00 gives 20:00. A missing Application["TimeZone"] throws
        // NullReferenceException and a non-numeric one FormatException; double.Parse follows the
        // server culture.
        String timeZone = mTimeZone ?? vPage.Application["TimeZone"].ToString();
        return DateTime.UtcNow.AddHours(double.Parse(timeZone));
    }

    /// <summary>
    /// Times are sent to the database as text in this format and left to it to convert.
    /// </summary>
    private const String TimeFormat = "yyyy-MM-dd HH:mm:ss";

    /// <summary>
    /// 會員登入。返回值：ok 已登入；0 帳號或密碼錯誤；1 已在別處登入；2 帳號未啟用
    /// </summary>
    public String User_Login(Page vPage, String vUserId, String vPassWord, ref String vUserData, OleDbConnection vConnection)
    {
        HttpSessionState session = vPage.Session;
        DateTime now = SiteNow(vPage);

        // The inner JOIN drops members whose CoNo has no CoSystem row, so they get "0" like a
        // wrong password; the LEFT JOIN keeps a company without a currency row, leaving MoneyName
        // empty.
        OleDbCommand objCommand = new OleDbCommand(
            "SELECT v.CoNo, v.State, v.Xynd, v.SysTm3DP3, m.MoneyName FROM VipUser v " +
            "JOIN CoSystem c ON c.CoNo = v.CoNo LEFT JOIN TmMoneySys m ON m.TypeMoneyId = c.TypeMoneyId " +
            "WHERE v.UserId = ? AND v.PassWord = ?", vConnection);
        objCommand.Parameters.AddWithValue("?", vUserId);
        objCommand.Parameters.AddWithValue("?", vPassWord);
        OleDbDataReader myDataReader = objCommand.ExecuteReader();
        // Unknown id and wrong password both give "0", so the answer never tells which was wrong.
        if (!myDataReader.Read())
        {
            myDataReader.Dispose();
            return "0";
        }
        String sCoNo = myDataReader["CoNo"].ToString();
        String sState = myDataReader["State"].ToString();
        String sXynd = myDataReader["Xynd"].ToString();
        String sSysTm3DP3 = myDataReader["SysTm3DP3"].ToString();
        String sMoneyName = myDataReader["MoneyName"].ToString();
        myDataReader.Dispose();
        // Checked only after the password matched, so "2" never reveals an account to a wrong
        // password; any State other than "1" counts as not enabled.
        if (sState != "1")
        {
            return "2";
        }

        // Counts this member's rows in other sessions still live. Example: Timeout 20 and now
        // 10:30 give the cutoff 10:10, so a row last seen at 10:05 no longer blocks. The same
        // session signing in again is excluded by SessionId.
        objCommand = new OleDbCommand("SELECT COUNT(*) FROM UserOnline WHERE CoNo = ? AND UserId = ? AND IdKind = 'Userid' " +
            "AND SessionId <> ? AND LastTime > ?", vConnection);
        objCommand.Parameters.AddWithValue("?", sCoNo);
        objCommand.Parameters.AddWithValue("?", vUserId);
        objCommand.Parameters.AddWithValue("?", session.SessionID);
        objCommand.Parameters.AddWithValue("?", now.AddMinutes(-session.Timeout).ToString(TimeFormat));
        if (Convert.ToInt64(objCommand.ExecuteScalar()) > 0)
        {
            return "1";
        }

        // Clears the member's stale rows and whatever this session held under another id, so the
        // insert below leaves one row for this member and session.
        objCommand = new OleDbCommand("DELETE FROM UserOnline WHERE (CoNo = ? AND UserId = ? AND IdKind = 'Userid') OR SessionId = ?", vConnection);
        objCommand.Parameters.AddWithValue("?", sCoNo);
        objCommand.Parameters.AddWithValue("?", vUserId);
        objCommand.Parameters.AddWithValue("?", session.SessionID);
        objCommand.ExecuteNonQuery();
        // Agents is fixed at '0' and IdKind at 'Userid', the kind every other query here filters
        // on; LoginTime and LastTime both start at now.
        objCommand = new OleDbCommand("INSERT INTO UserOnline (CoNo, UserId, Agents, IdKind, SessionId, LoginTime, LastTime, LoginIp) " +
            "VALUES (?, ?, '0', 'Userid', ?, ?, ?, ?)", vConnection);
        // Order must follow the column list: CoNo, UserId, SessionId, LoginTime, LastTime,
        // LoginIp.
        foreach (String value in new String[] { sCoNo, vUserId, session.SessionID, now.ToString(TimeFormat), now.ToString(TimeFormat), vPage.Request.UserHostAddress })
        {
            objCommand.Parameters.AddWithValue("?", value);
        }
        objCommand.ExecuteNonQuery();

        // Set only after the online row exists, so User_Login_Verification finds the row for this
        // session member.
        session["UserId"] = vUserId;
        session["CoNo"] = sCoNo;
        session["MoneyName"] = sMoneyName;
        session["UserTmXynd"] = sXynd;

        //各遊戲本期：期數、名稱、停止投注時間、賠率說明，及是否開局（鍵名不分大小寫）
        objCommand = new OleDbCommand("SELECT GameType, DrawNo, DrawName, StopTime, Message FROM GameDraw WHERE CoNo = ?", vConnection);
        objCommand.Parameters.AddWithValue("?", sCoNo);
        myDataReader = objCommand.ExecuteReader();
        while (myDataReader.Read())
        {
            // Example: GameType "tm" fills TMMessage, TMStopTime, TMwinno, TMwinName and TMStop.
            String sGame = myDataReader["GameType"].ToString().ToUpper();
            // The cast needs a non-NULL date/time StopTime; otherwise InvalidCastException ends
            // the login after the online row and session values were already written.
            DateTime dStopTime = (DateTime)myDataReader["StopTime"];
            session[sGame + "Message"] = myDataReader["Message"].ToString();
            session[sGame + "StopTime"] = dStopTime.ToString("yyyy-MM-dd HH:mm");
            session[sGame + "winno"] = myDataReader["DrawNo"].ToString();
            session[sGame + "winName"] = myDataReader["DrawName"].ToString();
            // Compared with site time: with now 19:59 and StopTime 20:00 the game is "play"; from
            // 20:00 exactly it is "stop".
            session[sGame + "Stop"] = now < dStopTime ? "play" : "stop";
        }
        myDataReader.Dispose();

        // Filled only on success; on any refusal vUserData keeps the caller's value.
        vUserData = sSysTm3DP3;
        return "ok";
    }

    /// <summary>
    /// 登入驗證：session 有會員且在線名單仍記此 session 時更新其時間並返回 true，否則轉往 vLogoutUrl
    /// </summary>
    public bool User_Login_Verification(Page vPage, String vLogoutUrl)
    {
        // No member in the session means no database work at all, only the redirect.
        if (vPage.Session["UserId"] != null)
        {
            OleDbConnection myConnection = new OleDbConnection(mSqlConn);
            myConnection.Open();
            // Matches only this session's row: once the member signs in elsewhere, User_Login
            // deleted it, rows is 0 and this request is sent away.
            OleDbCommand objCommand = new OleDbCommand("UPDATE UserOnline SET LastTime = ? WHERE UserId = ? AND SessionId = ? AND IdKind = 'Userid'", myConnection);
            objCommand.Parameters.AddWithValue("?", SiteNow(vPage).ToString(TimeFormat));
            objCommand.Parameters.AddWithValue("?", vPage.Session["UserId"].ToString());
            objCommand.Parameters.AddWithValue("?", vPage.Session.SessionID);
            int rows = objCommand.ExecuteNonQuery();
            myConnection.Close();
            if (rows > 0)
            {
                return true;
            }
        }
        // With false the page keeps running after Redirect, so the caller has to stop its own work
        // when this returns false.
        vPage.Response.Redirect(vLogoutUrl, false);
        return false;
    }

    /// <summary>
    /// 新增會員
    /// </summary>
    public bool VipUserAdd(Page vPage, String vAdminUserId, String vCoNo, String vUserId, String vUserName, String vClassId,
        String vLayer, String vSuper, String vAdvanced, String vMiddleAgent, String vLowerShare, String vMiddleShare,
        String vCompet, String vMember, String vSubMember, String vAddIp, String vPassWord, String vPassWord2,
        decimal vXynd, String vAddTime, String vChangeTime, String vState, OleDbConnection vConnection)
    {
        OleDbCommand objCommand = new OleDbCommand("INSERT INTO VipUser (AdminUserId, CoNo, UserId, UserName, class_id, " +
            "Layer, Super, Advanced, MiddleAgent, LowerShare, MiddleShare, Compet, Member, SubMember, AddIp, PassWord, PassWord2, " +
            "Xynd, AddTime, ChangeTime, State) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)", vConnection);
        // Order matches the 21 columns; vXynd is sent as text from decimal.ToString, which follows
        // the server culture.
        foreach (String value in new String[] { vAdminUserId, vCoNo, vUserId, vUserName, vClassId, vLayer, vSuper, vAdvanced,
            vMiddleAgent, vLowerShare, vMiddleShare, vCompet, vMember, vSubMember, vAddIp, vPassWord, vPassWord2,
            vXynd.ToString(), vAddTime, vChangeTime, vState })
        {
            objCommand.Parameters.AddWithValue("?", value);
        }
        // True only when exactly one row was inserted.
        return objCommand.ExecuteNonQuery() == 1;
    }
}
