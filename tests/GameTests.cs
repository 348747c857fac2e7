/*
 * Checks the member game pages over HTTP. On chk_rule.aspx it checks which game radio is checked,
 * disabled or hidden, according to the sysUser flags and the SysTm3DP3 app setting. It also checks
 * how select_lt.aspx frames the chosen game and what Select_lt_sub.aspx shows of the signed-in
 * member and the current draw. Expected texts assume the test rows in the site's database.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>chk_rule.aspx, select_lt.aspx and Select_lt_sub.aspx for a signed-in member.</summary>
public class GameTests
{
    /// <summary>
    /// Gives the whole input tag whose id is game_type plus the game code, or an empty string when
    /// there is none, so DoesNotContain also passes for a missing radio.
    /// </summary>
    static string Radio(string page, string game) => Regex.Match(page, $"<input[^>]*id=\"game_type{game}\"[^>]*>").Value;

    [Fact]
    public async Task TheFirstPlayableGameIsCheckedWithItsMessageAndTheAgreement()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        var page = await Site.Get(client, "chk_rule.aspx?sysUser=101");
        // With flags 101, Tm and P3 are allowed and D3 is not; the first allowed game, Tm, is
        // checked and its message written into the page.
        Assert.Contains("checked", Radio(page, "Tm"));
        Assert.Contains("disabled", Radio(page, "D3"));
        Assert.DoesNotContain("disabled", Radio(page, "P3"));
        Assert.Contains("innerHTML = \"特码赔率 1:40\"", page);
        Assert.Contains("会员须年满十八岁", page);

        page = await Site.Get(client, "chk_rule.aspx?sysUser=011");
        Assert.Contains("disabled", Radio(page, "Tm"));
        Assert.Contains("checked", Radio(page, "D3"));
        Assert.Contains("innerHTML = \"3D直选赔率 1:900\"", page);
    }

    [Fact]
    public async Task AGameTheSiteClosesIsHiddenAndNotChecked()
    {
        // Restarts the site with SysTm3DP3 at 101 and waits until chk_rule.aspx hides D3; the
        // finally restores 111 and waits for D3 to show again, so later tests see the site
        // unchanged.
        await Site.SetAppSetting("SysTm3DP3", "101", "chk_rule.aspx?sysUser=111", "id=\"pgame_typeD3\" style=\"VISIBILITY:hidden;\"");
        try
        {
            using var client = Site.Client();
            var page = await Site.Get(client, "chk_rule.aspx?sysUser=011");
            // Flags 011 allow D3, but the site setting closes it, so P3 becomes the checked game;
            // Tm, closed only by the member flags, is disabled but not hidden.
            Assert.DoesNotContain("checked", Radio(page, "D3"));
            Assert.Contains("checked", Radio(page, "P3"));
            Assert.DoesNotContain("pgame_typeTm\" style", page);
        }
        finally { await Site.SetAppSetting("SysTm3DP3", "111", "chk_rule.aspx?sysUser=111", "id=\"pgame_typeD3\">"); }
    }

    [Fact]
    public async Task SelectLtFramesTheChosenGameAndLinksItsWagers()
    {
        using var client = Site.Client();
        // The lower-case p3 comes back as P3 in both the frame source and the wagers link.
        var page = await Site.Get(client, "select_lt.aspx?GameType=p3");
        Assert.Matches("<iframe id=\"IFrameSelectLt\"[^>]* src=\"Select_lt_sub.aspx\\?GameType=P3\"", page);
        Assert.Contains("href=\"today_wagers_list.aspx?GameType=P3&amp;PageRow=\"", page);
    }

    [Fact]
    public async Task SelectLtSubShowsTheDrawAndTheMembersCredit()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        var page = await Site.Get(client, "Select_lt_sub.aspx?GameType=P3");
        Assert.Contains("<td id=\"UserId\">test0001</td>", page);
        Assert.Contains("<td id=\"UserXynd\">5000.00 人民币</td>", page);
        Assert.Contains("<td id=\"winno\">2026001 排列三 第2026001期</td>", page);
        Assert.Contains("<td id=\"StopTime\">2099-12-31 20:00</td>", page);
        Assert.Contains("<td id=\"Message\">排列三直选赔率 1:900</td>", page);
    }
}
