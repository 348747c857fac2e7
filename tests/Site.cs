using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The started site (site.sh test) and its database, as the tests reach them.</summary>
public static class Site
{
    public const string Url = "http://127.0.0.1:8080/";

    /// <summary>A browser of its own: its own cookies, so its own session; redirects are not followed.</summary>
    public static HttpClient Client() =>
        new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
        { BaseAddress = new Uri(Url) };

    public static async Task<string> Get(HttpClient client, string path)
    {
        var response = await client.GetAsync(path);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>Where a request is sent on, or null when it is answered.</summary>
    public static string Location(HttpResponseMessage response) =>
        response.Headers.Location == null ? null : Uri.UnescapeDataString(response.Headers.Location.ToString());

    /// <summary>Posts WebLogin.aspx's form as a person would, and says where the site sends the browser.</summary>
    public static async Task<string> PostLogin(HttpClient client, string userId, string password)
    {
        var form = await Get(client, "WebLogin.aspx");
        var fields = Regex.Matches(form, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        fields["TxtUsername"] = userId;
        fields["TxtPassword"] = password;
        fields["CmdLongin"] = "登入";
        return Location(await client.PostAsync("WebLogin.aspx", new FormUrlEncodedContent(fields)));
    }

    /// <summary>Signs a member in from this client, after forgetting the sessions of earlier tests.</summary>
    public static async Task SignIn(HttpClient client, string userId = "test0001", string password = "pass1")
    {
        Sql($"DELETE FROM UserOnline WHERE UserId = '{userId.Replace("'", "''")}'");
        Assert.Contains("Main.aspx?sysUser=", await PostLogin(client, userId, password));
    }

    /// <summary>Runs SQL against the site's database; returns what psql prints, unaligned.</summary>
    public static string Sql(string sql)
    {
        var psql = Psql("-v", "ON_ERROR_STOP=1", "-qAtc", sql);
        psql.RedirectStandardOutput = psql.RedirectStandardError = true;
        using var process = Process.Start(psql);
        var output = process.StandardOutput.ReadToEnd();
        var error = process.StandardError.ReadToEnd();
        process.WaitForExit();
        Assert.True(process.ExitCode == 0, error);
        return output.Trim();
    }

    /// <summary>psql on the site's database, with these arguments after the connection's.</summary>
    public static ProcessStartInfo Psql(params string[] args)
    {
        var psql = new ProcessStartInfo("psql", ["-h", "127.0.0.1", "-U", "lottery", "-d", "lottery", .. args]);
        psql.Environment["PGPASSWORD"] = "lottery";
        return psql;
    }

    /// <summary>Sets one appSettings value of the site's Web.config, then waits until the restarted site shows it.</summary>
    public static async Task SetAppSetting(string key, string value, string page, string shows)
    {
        var path = Path.Combine(Environment.GetEnvironmentVariable("SITE_ROOT"), "Web.config");
        var config = Regex.Replace(File.ReadAllText(path), $"key=\"{key}\" value=\"[^\"]*\"", $"key=\"{key}\" value=\"{value}\"");
        File.WriteAllText(path + ".new", config);
        File.Move(path + ".new", path, true);
        using var client = Client();
        client.Timeout = TimeSpan.FromSeconds(10);
        for (var i = 0; i < 120 && !await Shows(client, page, shows); i++) await Task.Delay(500);
        Assert.Contains(shows, await Get(client, page));
    }

    /// <summary>Whether the page shows the text; false while the restarting site fails or leaves a request unanswered.</summary>
    static async Task<bool> Shows(HttpClient client, string page, string shows)
    {
        try { return (await client.GetStringAsync(page)).Contains(shows); }
        catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException) { return false; }
    }
}
