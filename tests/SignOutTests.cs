/*
 * Checks that logout.aspx deletes the online row and ends the session, that a freed member can
 * sign in again at once, and that member pages redirect to logout.aspx when the session guard
 * finds no matching row.
 */
using Xunit;

/// <summary>logout.aspx, WebLoginRefreshShow.aspx and the session guard of the member pages.</summary>
public class SignOutTests
{
    [Fact]
    public async Task SigningOutEndsTheSessionAndFreesTheMember()
    {
        using var client = Site.Client();
        await Site.SignIn(client);
        Assert.Contains("top.location.href = \"WebLoginRefreshShow.aspx\"", await Site.Get(client, "logout.aspx"));
        // After logout the same cookie no longer carries a member, so a member page redirects to
        // logout.aspx.
        Assert.EndsWith("/logout.aspx", Site.Location(await client.GetAsync("Select_lt_sub.aspx?GameType=TM")));
        Assert.Equal("0", Site.Sql("SELECT COUNT(*) FROM UserOnline WHERE UserId = 'test0001'"));

        using var other = Site.Client();
        // With the row gone, another session signs the member in at once, without code 1.
        Assert.Contains("Main.aspx", await Site.PostLogin(other, "test0001", "pass1"));
        Assert.Contains("href=\"WebLogin.aspx\"", await Site.Get(other, "WebLoginRefreshShow.aspx"));
    }

    [Fact]
    public async Task AMemberPageWithoutALiveSessionGoesToLogout()
    {
        using var client = Site.Client();
        Assert.EndsWith("/logout.aspx", Site.Location(await client.GetAsync("today_wagers_list.aspx?GameType=TM")));

        // signed in elsewhere since: this session no longer holds the member
        await Site.SignIn(client);
        // Points the row at another session, as a login elsewhere would, so the guard's update for
        // this session matches nothing.
        Site.Sql("UPDATE UserOnline SET SessionId = 'another' WHERE UserId = 'test0001'");
        Assert.EndsWith("/logout.aspx", Site.Location(await client.GetAsync("today_wagers_print.aspx?GameType=TM&PrintNo=T1")));
    }

    [Fact]
    public async Task LogoutWithoutAMemberRemovesWhatItsSessionLeftOnline()
    {
        // Follows redirects and has no signed-in member; the handler is kept to read the session
        // cookie.
        var handler = new HttpClientHandler { CookieContainer = new System.Net.CookieContainer() };
        using var client = new HttpClient(handler) { BaseAddress = new Uri(Site.Url) };
        await Site.Get(client, "WebLogin.aspx");
        var session = handler.CookieContainer.GetCookies(new Uri(Site.Url))["ASP.NET_SessionId"].Value;
        // Plants an online row under this session's id for a member the session never signed in
        // as.
        Site.Sql("INSERT INTO UserOnline (CoNo, UserId, Agents, IdKind, SessionId, LoginTime, LastTime) " +
            $"VALUES ('C01', 'test0002', '0', 'Userid', '{session}', now(), now())");
        await Site.Get(client, "logout.aspx");
        // logout.aspx removes rows by session id, not only by the session's member.
        Assert.Equal("0", Site.Sql($"SELECT COUNT(*) FROM UserOnline WHERE SessionId = '{session}'"));
    }
}
