/*
 * Checks three pages of the running site without signing in, each test opening its own client
 * through the shared Site helper and matching the returned markup.
 */
using Xunit;

/// <summary>The pages that need no missing class, served by the started site.</summary>
public class StartTests
{
    [Fact]
    public async Task DefaultSendsTheVisitorToTheLoginForm()
    {
        using var client = Site.Client();
        Assert.Contains("location.replace(\"WebLogin.aspx\")", await Site.Get(client, "Default.aspx"));
    }

    [Fact]
    public async Task WebUpdateNetShowsTheUpdateTimeAndMessageEncoded()
    {
        using var client = Site.Client();
        // The message is URL-escaped so its ampersand stays inside the value instead of splitting
        // the query; the page must then show it HTML-encoded as &amp;.
        var page = await Site.Get(client, "WebUpdateNet.aspx?UpdateTime=10:30&Message=" + Uri.EscapeDataString("Back at 11 & later"));
        Assert.Contains("<span id=\"UpdateTime\">10:30</span>", page);
        Assert.Contains("Back at 11 &amp; later", page);
    }

    [Fact]
    public async Task WebMoneyOutInRecordDataWritesItsScript()
    {
        using var client = Site.Client();
        Assert.Equal("<script language=\"JavaScript\"></script>", (await Site.Get(client, "WebMoneyOutInRecord_Data.aspx")).Trim());
    }
}
