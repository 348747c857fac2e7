/*
 * Checks the member wager list, its data sub-page and the printed ticket against seeded draw data,
 * after signing in through the shared Site helper. Each test reads wager labels out of the page
 * with the Wagers helper, so both the order and the count of labels are asserted. One test moves
 * every draw's stop time into the past and restores it in a finally block, so the other tests
 * still see open draws.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>today_wagers_list.aspx, today_wagers_List_Sub.aspx and today_wagers_print.aspx.</summary>
public class WagerTests
{
    /// <summary>
    /// Pulls each wager label, such as TM 29, from the dark red font tags in page order; a page
    /// with no such tags gives an empty array.
    /// </summary>
    static string[] Wagers(string page) =>
        Regex.Matches(page, "<font color=\"#800000\"> (\\w+ \\d+) </font>").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public async Task TheListShowsTheMembersWagersOfTheDrawByPage()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        // With PageRow=2 the three TM wagers split over two pages, TM 29 and TM 18 on the first,
        // and the sub-page frame gets the same row count as sa.
        var page = await Site.Get(client, "today_wagers_list.aspx?GameType=TM&PageRow=2");
        Assert.Equal(new[] { "TM 29", "TM 18" }, Wagers(page));
        Assert.Contains("<span id=\"LabTje\">50.00</span>", page);
        Assert.Contains("<span id=\"ContSumPage\">2</span>", page);
        Assert.Contains("src=\"today_wagers_List_Sub.aspx?GameType=TM&amp;Pageid=&amp;sa=2\"", page);

        page = await Site.Get(client, "today_wagers_list.aspx?GameType=TM&PageRow=2&Pageid=2");
        Assert.Equal(new[] { "TM 07" }, Wagers(page));
        Assert.Contains("<option selected=\"selected\" value=\"2\">2</option>", page);

        // with no PageRow a page holds Application PageRowNumberList (10) rows
        page = await Site.Get(client, "today_wagers_list.aspx?GameType=TM&PageRow=");
        Assert.Equal(new[] { "TM 29", "TM 18", "TM 07" }, Wagers(page));
        Assert.Contains("<span id=\"ContSumPage\">1</span>", page);
    }

    [Fact]
    public async Task TheSubPageHandsOnTheRowsAndWhetherOneWasEdited()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        var tm = await Site.Get(client, "today_wagers_List_Sub.aspx?GameType=TM&sa=2");
        // Ids are read in descending sysid order so the first lines up with lDataRow[0] and the
        // second with lDataRow[1].
        var ids = Site.Sql("SELECT sysid FROM tmWin WHERE TmNoMemo IN ('TM 29', 'TM 18') ORDER BY sysid DESC").Split('\n');
        Assert.Contains($"lDataRow[0]=new Array({ids[0]},0);", tm);
        Assert.Contains($"lDataRow[1]=new Array({ids[1]},1);", tm);
        Assert.DoesNotContain("lDataRow[2]", tm);
        Assert.Contains("parent.ShowTableData(lDataRow,1);", tm);

        var d3 = await Site.Get(client, "today_wagers_List_Sub.aspx?GameType=D3");
        Assert.Contains("lDataRow[0]=new Array(", d3);
        Assert.Contains("parent.ShowTableData(lDataRow,0);", d3);
    }

    [Fact]
    public async Task ThePrintedTicketHoldsOnlyItsPrintNo()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        Assert.Equal(new[] { "TM 18", "TM 07" }, Wagers(await Site.Get(client, "today_wagers_print.aspx?GameType=TM&PrintNo=T1")));
        Assert.Equal(new[] { "P3 789" }, Wagers(await Site.Get(client, "today_wagers_print.aspx?GameType=P3&PrintNo=P2")));
    }

    [Fact]
    public async Task AMemberIdWithAQuoteListsAndPrintsItsWagers()
    {
        using var client = Site.Client();
        await Site.SignIn(client, "o'neil01", "pass4");
        Assert.Equal(new[] { "TM 12" }, Wagers(await Site.Get(client, "today_wagers_list.aspx?GameType=TM")));
        Assert.Equal(new[] { "TM 12" }, Wagers(await Site.Get(client, "today_wagers_print.aspx?GameType=TM&PrintNo=T4")));
    }

    [Fact]
    public async Task WithEveryGameStoppedTheListShowsNone()
    {
        // Putting every stop time in the past closes all draws; the list must still name the
        // signed-in member but show no wagers.
        Site.Sql("UPDATE GameDraw SET StopTime = '2020-01-01 20:00'");
        try
        {
            using var client = Site.Client();
            await Site.SignIn(client);
            var page = await Site.Get(client, "today_wagers_list.aspx?GameType=TM&PageRow=2");
            Assert.Contains("<span id=\"TxtUsername\">test0001</span>", page);
            Assert.Empty(Wagers(page));
        }
        finally { Site.Sql("UPDATE GameDraw SET StopTime = '2099-12-31 20:00'"); }
    }
}
