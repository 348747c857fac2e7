// Stand-in for System.Data.OleDb, which Mono does not implement: the members that the site
// calls, in the global namespace so that they win over the imported System.Data.OleDb types,
// each handing on to System.Data.Odbc. A provider error surfaces as OleDbException.
using System;
using System.Data;
using System.Data.Odbc;

/// <summary>
/// The real OleDbException has no public constructor and lists provider errors in Errors; this one
/// only wraps the ODBC message and exception.
/// </summary>
public class OleDbException : Exception
{
    public OleDbException(OdbcException inner) : base(inner.Message, inner) { }
}

/// <summary>
/// Unlike the real OleDbConnection, this class is not IDisposable.
/// </summary>
public class OleDbConnection
{
    internal OdbcConnection Odbc;

    public OleDbConnection(string connectionString)
    {
        Odbc = new OdbcConnection(connectionString);
    }

    public void Open()
    {
        try { Odbc.Open(); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }

    public void Close()
    {
        Odbc.Close();
    }
}

public class OleDbCommand
{
    internal OdbcCommand Odbc;
    private OleDbConnection mConnection;

    public OleDbCommand() : this(null, null) { }

    public OleDbCommand(string commandText, OleDbConnection connection)
    {
        Odbc = new OdbcCommand(commandText);
        Connection = connection;
    }

    public OleDbConnection Connection
    {
        get { return mConnection; }
        set { mConnection = value; Odbc.Connection = value == null ? null : value.Odbc; }
    }

    public string CommandText
    {
        get { return Odbc.CommandText; }
        set { Odbc.CommandText = value; }
    }

    /// <summary>
    /// Returns the ODBC collection, so AddWithValue creates OdbcParameter objects, not
    /// OleDbParameter.
    /// </summary>
    public OdbcParameterCollection Parameters
    {
        get { return Odbc.Parameters; }
    }

    public int ExecuteNonQuery()
    {
        try { return Odbc.ExecuteNonQuery(); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }

    public object ExecuteScalar()
    {
        try { return Odbc.ExecuteScalar(); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }

    public OleDbDataReader ExecuteReader()
    {
        try { return new OleDbDataReader(Odbc.ExecuteReader()); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }
}

public class OleDbDataReader : IDisposable
{
    private OdbcDataReader mReader;

    internal OleDbDataReader(OdbcDataReader reader)
    {
        mReader = reader;
    }

    public object this[string name]
    {
        get { return mReader[name]; }
    }

    public bool Read()
    {
        try { return mReader.Read(); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }

    public void Dispose()
    {
        mReader.Dispose();
    }
}

public class OleDbDataAdapter
{
    private OdbcDataAdapter mAdapter;
    private OleDbCommand mSelectCommand;

    public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
    {
        mSelectCommand = new OleDbCommand(selectCommandText, connection);
        mAdapter = new OdbcDataAdapter(mSelectCommand.Odbc);
    }

    public OleDbCommand SelectCommand
    {
        get { return mSelectCommand; }
    }

    public int Fill(DataSet dataSet, string srcTable)
    {
        try { return mAdapter.Fill(dataSet, srcTable); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }

    public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
    {
        try { return mAdapter.Fill(dataSet, startRecord, maxRecords, srcTable); }
        catch (OdbcException ex) { throw new OleDbException(ex); }
    }
}
