/*
 * Drives WebLogin.aspx as a browser would and checks where each attempt is sent. Success goes to
 * Main.aspx, a refusal goes to w8loginok.aspx with the User_Login code 0, 1 or 2, and an update of
 * the member site goes to WebUpdateNet.aspx. Tests that change CoSystem or UserOnline restore or
 * clear those rows, so the tests, which run one at a time, start from known data.
 */
using Xunit;

/// <summary>WebLogin.aspx through SystemItemClass, ClsDataManage and ClsEncrypt.</summary>
public class SignInTests
{
    [Fact]
    public async Task AGoodIdAndPasswordReachMainWithTheMembersGames()
    {
        // Clears rows left by earlier tests so an older session can't block this login with code
        // 1.
        Site.Sql("DELETE FROM UserOnline WHERE UserId = 'test0001'");
        using var client = Site.Client();
        Assert.EndsWith("Main.aspx?sysUser=111", await Site.PostLogin(client, "test0001", "pass1"));
        var main = await Site.Get(client, "Main.aspx?sysUser=111");
        Assert.Contains("<title>玩彩网 会员</title>", main);
        Assert.Contains("src=\"chk_rule.aspx?sysUser=111\"", main);
        Assert.Contains("src=\"lt_index_Ot.aspx", main);
    }

    [Fact]
    public async Task TheLoginFormShowsTheExclusiveCompanysName()
    {
        // Changes only C01's name and restores it in the finally, so later pages keep the usual
        // title.
        Site.Sql("UPDATE CoSystem SET CoName = '测试公司' WHERE CoNo = 'C01'");
        try
        {
            using var client = Site.Client();
            Assert.Contains("<h2 id=\"CoName\">测试公司</h2>", await Site.Get(client, "WebLogin.aspx"));
        }
        finally { Site.Sql("UPDATE CoSystem SET CoName = '玩彩网' WHERE CoNo = 'C01'"); }
    }

    [Fact]
    public async Task AWrongPasswordOrUnknownIdGivesMessage0()
    {
        using var client = Site.Client();
        Assert.EndsWith("w8loginok.aspx?MessageStr=0", await Site.PostLogin(client, "test0001", "wrong"));
        // Both give the same code because User_Login answers 0 for either case.
        Assert.EndsWith("w8loginok.aspx?MessageStr=0", await Site.PostLogin(client, "nobody", "pass1"));
        Assert.Contains("帐号或密码错误", await Site.Get(client, "w8loginok.aspx?MessageStr=0"));
    }

    [Fact]
    public async Task AMemberSignedInUnderAnotherLiveSessionGetsMessage1()
    {
        using var first = Site.Client();
        using var second = Site.Client();
        await Site.SignIn(first, "test0002", "pass2");
        // The second client has its own session, so the first client's fresh row counts as another
        // live login.
        Assert.EndsWith("w8loginok.aspx?MessageStr=1", await Site.PostLogin(second, "test0002", "pass2"));
        Assert.Contains("已在别处登入", await Site.Get(second, "w8loginok.aspx?MessageStr=1"));

        // a session not seen within the session timeout no longer holds the member
        Site.Sql("UPDATE UserOnline SET LastTime = LastTime - interval '1 hour' WHERE UserId = 'test0002'");
        Assert.Contains("Main.aspx", await Site.PostLogin(second, "test0002", "pass2"));
    }

    [Fact]
    public async Task AMemberNotEnabledGetsMessage2()
    {
        using var client = Site.Client();
        Assert.EndsWith("w8loginok.aspx?MessageStr=2", await Site.PostLogin(client, "test0003", "pass3"));
        Assert.Contains("未启用", await Site.Get(client, "w8loginok.aspx?MessageStr=2"));
    }

    [Fact]
    public async Task AnEmptyIdStaysOnTheForm()
    {
        using var client = Site.Client();
        // A null Location means no redirect: the page answered with the form again.
        Assert.Null(await Site.PostLogin(client, "", "pass1"));
    }

    [Fact]
    public async Task WhileTheMemberSiteIsUpdatedLoginGoesToWebUpdateNet()
    {
        // With UpdateNet 1 the login page still answers; only UpdateNet 0 sends it to
        // WebUpdateNet.aspx, carrying the time part of this UpdateTime and the message.
        Site.Sql("UPDATE CoSystem SET UpdateNet = 1, UpdateTime = '2026-12-13 10:30', UpdateMessage = 'AgentSiteUpdate'");
        using var client = Site.Client();
        Assert.Null(Site.Location(await client.GetAsync("WebLogin.aspx")));
        Site.Sql("UPDATE CoSystem SET UpdateNet = 0, UpdateMessage = 'BackSoon'");
        try
        {
            Assert.EndsWith("WebUpdateNet.aspx?UpdateTime=10:30&Message=BackSoon",
                Site.Location(await client.GetAsync("WebLogin.aspx")));
        }
        finally { Site.Sql("UPDATE CoSystem SET UpdateNet = NULL"); }
    }
}
