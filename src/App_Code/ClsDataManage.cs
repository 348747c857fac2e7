/*
 * Wraps one shared OLE DB connection for page code. The caller either sets SqlConn and calls load
 * to open a new connection, or hands in an already open one through SetMyConnection. It then calls
 * the lookup, delete, list and count methods and finally Unload. Every query runs on myConnection,
 * so nothing works before one of the two setup paths has run. Lookups fill ref arguments and
 * return whether a row was found, and the list and count helpers bind their ? values positionally
 * in the order given.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web.UI;

/// <summary>
/// 資料管理：公司資料、在線名單、數據查詢
/// </summary>
public class ClsDataManage
{
    /// <summary>
    /// Read only by load; a connection passed through SetMyConnection never uses it.
    /// </summary>
    private String mSqlConn;
    /// <summary>
    /// Shared by every command in the class; Unload closes whichever connection is current,
    /// including one handed in through SetMyConnection.
    /// </summary>
    private OleDbConnection myConnection;

    /// <summary>
    /// vTimeZone: the site's time zone; nothing here reads the clock
    /// </summary>
    public ClsDataManage(String vTimeZone)
    {
    }

    public String SqlConn
    {
        get { return mSqlConn; }
        set { mSqlConn = value; }
    }

    /// <summary>
    /// 使用已開啟的連線
    /// </summary>
    public OleDbConnection SetMyConnection
    {
        // Neither opens nor checks the connection, so it must already be open when the query
        // methods run.
        set { myConnection = value; }
    }

    /// <summary>
    /// 開啟連線
    /// </summary>
    public void load()
    {
        myConnection = new OleDbConnection(mSqlConn);
        myConnection.Open();
    }

    /// <summary>
    /// 關閉連線
    /// </summary>
    public void Unload()
    {
        // Throws NullReferenceException when neither load nor SetMyConnection ran first.
        myConnection.Close();
    }

    /// <summary>
    /// 專屬公司的名稱及網站更新狀態：vUpdate 為 true 時，vNetType 網站正在更新
    /// </summary>
    public bool CoInfo_UpateNet(byte vNetType, ref bool vUpdate, ref String vCoName, ref String vMessage, ref String vUpdateTime)
    {
        // Reads only the first row with ExclusiveModeUse = 1 and ignores any others; with no match
        // the ref arguments keep the caller's values and false is returned.
        OleDbCommand objCommand = new OleDbCommand(
            "SELECT CoName, UpdateNet, UpdateTime, UpdateMessage FROM CoSystem WHERE ExclusiveModeUse = 1", myConnection);
        OleDbDataReader myDataReader = objCommand.ExecuteReader();
        bool found = myDataReader.Read();
        if (found)
        {
            vCoName = myDataReader["CoName"].ToString();
            // Compared as text: vNetType 1 gives true only when UpdateNet prints as "1", and a
            // NULL UpdateNet prints as an empty string, so it never matches.
            vUpdate = myDataReader["UpdateNet"].ToString() == vNetType.ToString();
            vMessage = myDataReader["UpdateMessage"].ToString();
            vUpdateTime = myDataReader["UpdateTime"].ToString();
        }
        // Disposed before returning so the shared connection is free for the next command.
        myDataReader.Dispose();
        return found;
    }

    /// <summary>
    /// 公司的會員協議
    /// </summary>
    public bool CoInfo_CoAgreement(String vCoNo, ref String vAgreement)
    {
        OleDbCommand objCommand = new OleDbCommand("SELECT CoAgreement FROM CoSystem WHERE CoNo = ?", myConnection);
        // OLE DB placeholders are positional: the "?" name is not matched, only the order of the
        // AddWithValue calls.
        objCommand.Parameters.AddWithValue("?", vCoNo);
        OleDbDataReader myDataReader = objCommand.ExecuteReader();
        bool found = myDataReader.Read();
        if (found)
        {
            vAgreement = myDataReader["CoAgreement"].ToString();
        }
        myDataReader.Dispose();
        return found;
    }

    /// <summary>
    /// 刪除該 session 的在線記錄
    /// </summary>
    public void SessionDelete(String vSessionId, String vIdKind)
    {
        // Removes every row of that session and kind; no matching row is not an error.
        OleDbCommand objCommand = new OleDbCommand("DELETE FROM UserOnline WHERE SessionId = ? AND IdKind = ?", myConnection);
        objCommand.Parameters.AddWithValue("?", vSessionId);
        objCommand.Parameters.AddWithValue("?", vIdKind);
        objCommand.ExecuteNonQuery();
    }

    /// <summary>
    /// 會員登出：刪除其在線記錄
    /// </summary>
    public void admin_UserLineOut(String vCoNo, String vAgents, String vUserId)
    {
        // Matches no SessionId, so it also removes a login of the same member made from another
        // browser.
        OleDbCommand objCommand = new OleDbCommand("DELETE FROM UserOnline WHERE CoNo = ? AND Agents = ? AND UserId = ?", myConnection);
        objCommand.Parameters.AddWithValue("?", vCoNo);
        objCommand.Parameters.AddWithValue("?", vAgents);
        objCommand.Parameters.AddWithValue("?", vUserId);
        objCommand.ExecuteNonQuery();
    }

    /// <summary>
    /// 取得數據：vValues 依序填入 vSql 的 ? 參數
    /// </summary>
    public void GetDataSet(ref DataSet vDataSet, String vSql, params object[] vValues)
    {
        // Rows go into a table named "Table"; when vDataSet already holds that table, Fill adds to
        // it, so reusing one DataSet accumulates rows.
        Adapter(vSql, vValues).Fill(vDataSet, "Table");
    }

    /// <summary>
    /// 取得一頁數據：自第 vStartRecord 筆起的 vMaxRecords 筆
    /// </summary>
    public void GetDataSetList(ref DataSet vDataSet, String vSql, long vStartRecord, long vMaxRecords, params object[] vValues)
    {
        // Example: start 20 and max 10 give the 21st to 30th rows of the result; the adapter reads
        // and skips the first 20 itself.
        Adapter(vSql, vValues).Fill(vDataSet, (int)vStartRecord, (int)vMaxRecords, "Table");
    }

    /// <summary>
    /// Builds an adapter whose SelectCommand runs vSql on the shared connection with vValues bound
    /// in order.
    /// </summary>
    private OleDbDataAdapter Adapter(String vSql, object[] vValues)
    {
        OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(vSql, myConnection);
        AddValues(myDataAdapter.SelectCommand, vValues);
        return myDataAdapter;
    }

    private static void AddValues(OleDbCommand vCommand, object[] vValues)
    {
        // An empty vValues adds nothing, so vSql must then contain no ? placeholders.
        foreach (object value in vValues)
        {
            vCommand.Parameters.AddWithValue("?", value);
        }
    }

    /// <summary>
    /// 筆數：vWhere 為 where 子句，vValues 依序填入其 ? 參數
    /// </summary>
    public Int64 GetRecordCount(Page vPage, String vTable, String vWhere, params object[] vValues)
    {
        // vTable and vWhere are joined into the text as given, so vWhere must be empty (counting
        // the whole table) or a full clause such as "WHERE CoNo = ?" with one value, e.g. "C01".
        OleDbCommand objCommand = new OleDbCommand("SELECT COUNT(*) FROM " + vTable + " " + vWhere, myConnection);
        AddValues(objCommand, vValues);
        // COUNT(*) comes back as different numeric types by provider, and Convert.ToInt64 accepts
        // any of them.
        return Convert.ToInt64(objCommand.ExecuteScalar());
    }
}
