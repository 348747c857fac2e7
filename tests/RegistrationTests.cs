/*
 * Posts the VipRegAcc_but.aspx registration form and checks the outcome in four places: the page
 * script, the database through psql, the test mail log and a later login. A new member's id is
 * demo plus the company's AgentValue in four digits, so tests read AgentValue first instead of
 * assuming a number. One test holds the company row in an open transaction so that two
 * registrations contend for the same id.
 */
using System.Diagnostics;
using System.Text;
using Xunit;

/// <summary>VipRegAcc_but.aspx: the registration, the new member's account and its mail.</summary>
public class RegistrationTests
{
    /// <summary>
    /// A complete valid form; tests change one field or the user name, which also becomes the mail
    /// name and the VipCaption that later queries look up.
    /// </summary>
    static Dictionary<string, string> Form(string userName) => new()
    {
        ["title"] = "先生", ["fName"] = "Wei", ["lName"] = "Li", ["dob_year"] = "1990", ["dob_month"] = "5", ["dob_day"] = "6",
        ["email"] = userName + "@example.com", ["telephone"] = "123", ["country_code"] = "MO", ["fhouse"] = "1",
        ["addr_street_1"] = "a", ["addr_street_2"] = "b", ["addr_city"] = "c", ["addr_region"] = "d", ["postcode"] = "999078",
        ["reg_username"] = userName, ["reg_password"] = "secret", ["ccy_code"] = "cny", ["challenge_1"] = "2",
        ["response_1"] = "car", ["fb_promo_code"] = "", ["acceptTerms"] = "1",
    };

    static async Task<string> Register(Dictionary<string, string> form)
    {
        using var client = Site.Client();
        // A fresh client per registration gives a fresh session, and redirects are not followed,
        // so the text is the page's own answer.
        var response = await client.PostAsync("VipRegAcc_but.aspx", new FormUrlEncodedContent(form));
        return await response.Content.ReadAsStringAsync();
    }

    /// <summary>The bodies of the mails that the test mail server received, decoded.</summary>
    static string Mails()
    {
        var body = new StringBuilder();
        // Trimming b and quote characters from both ends turns a line printed as b'…' into bare
        // base64; any line that still isn't base64 throws FormatException and is skipped.
        foreach (var line in File.ReadAllLines(Environment.GetEnvironmentVariable("MAIL_LOG")))
        {
            try { body.AppendLine(Encoding.UTF8.GetString(Convert.FromBase64String(line.Trim('b', '\'')))); }
            catch (FormatException) { }
        }
        return body.ToString();
    }

    [Fact]
    public async Task AnEmptyFieldIsNamedAndNothingIsStored()
    {
        var form = Form("empty1");
        // A single space counts as an empty name; challenge_1 -1 counts as no security question
        // chosen.
        form["fName"] = " ";
        Assert.Contains("alert('请输入名字！')", await Register(form));
        form = Form("empty2");
        form["challenge_1"] = "-1";
        Assert.Contains("alert('请输入 安全问题 ！')", await Register(form));
        // Neither refused form left a row; both captions begin with "empty".
        Assert.Equal("0", Site.Sql("SELECT COUNT(*) FROM T_VipRegister WHERE VipCaption LIKE 'empty%'"));
    }

    [Fact]
    public async Task ARegistrationOpensAMemberWhoIsMailedAndSignsIn()
    {
        var next = Site.Sql("SELECT AgentValue FROM CoSystem WHERE CoNo = 'C01'");
        // Example: AgentValue 7 gives demo0007.
        var id = "demo" + int.Parse(next).ToString("0000");
        Assert.Contains($"parent.RegUserSuccess('{id}',true)", await Register(Form("newcomer")));
        // psql -A joins the columns with |, so one string checks id, company, currency and the
        // country and question texts chosen by MO and challenge 2.
        Assert.Equal($"{id}|C01|1|人民币|中国澳门|我的第一辆车?",
            Site.Sql("SELECT UserId, CoNo, VipMoneyStypeId, VipMoneyStype, VipCountry, challenge FROM T_VipRegister WHERE VipCaption = 'newcomer'"));
        // Credit 1000.00, admin demo01 and State 1, which User_Login needs to let the sign-in
        // below through.
        Assert.Equal("1000.00|demo01|1", Site.Sql($"SELECT Xynd, AdminUserId, State FROM VipUser WHERE UserId = '{id}'"));

        // The mail can arrive after the page answers, so the log is polled for up to about five
        // seconds (20 × 250 ms).
        for (var i = 0; i < 20 && !Mails().Contains(id); i++) await Task.Delay(250);
        Assert.Contains($"您的会员帐号是 {id} ", Mails());

        using var client = Site.Client();
        // Signing in with the new id and the form's password shows the account works.
        Assert.EndsWith("Main.aspx?sysUser=111", await Site.PostLogin(client, id, "secret"));
    }

    [Fact]
    public async Task TwoRegistrationsAtOnceNeverShareAnId()
    {
        var next = int.Parse(Site.Sql("SELECT AgentValue FROM CoSystem WHERE CoNo = 'C01'"));
        // another transaction holds the company's row until both registrations wait for it
        var psql = Site.Psql("-q");
        psql.RedirectStandardInput = true;
        using var holder = Process.Start(psql);
        holder.StandardInput.WriteLine("BEGIN; UPDATE CoSystem SET AgentValue = AgentValue;");
        const string waiting = "SELECT COUNT(*) FROM pg_stat_activity WHERE datname = 'lottery' AND ";
        // Waits up to 10 s until the holder sits idle inside its transaction, which means the lock
        // is taken.
        for (var i = 0; i < 40 && Site.Sql(waiting + "state = 'idle in transaction'") != "1"; i++) await Task.Delay(250);
        var both = Task.WhenAll(Register(Form("twin1")), Register(Form("twin2")));
        // Waits up to 20 s until both registrations block on that lock, so both read AgentValue
        // only after the same commit.
        for (var i = 0; i < 80 && Site.Sql(waiting + "wait_event_type = 'Lock'") != "2"; i++) await Task.Delay(250);
        holder.StandardInput.WriteLine("COMMIT;");
        holder.StandardInput.Close();
        var pages = await both;
        // Exactly one gets the next id, the other is refused, and AgentValue rises by one, not
        // two.
        Assert.Single(pages, page => page.Contains($"parent.RegUserSuccess('demo{next:0000}',true)"));
        Assert.Single(pages, page => page.Contains("alert('会员注册不能通过,请重试！')"));
        Assert.Equal((next + 1).ToString(), Site.Sql("SELECT AgentValue FROM CoSystem WHERE CoNo = 'C01'"));
    }

    [Fact]
    public async Task WithoutAutomaticAccountsTheRegistrationWaits()
    {
        // Turns automatic accounts off for every company; the finally turns them back on even when
        // an assert fails.
        Site.Sql("UPDATE CoSystem SET AutoVipuesrAdd = 0");
        try
        {
            Assert.Contains("parent.RegUserWait();", await Register(Form("waiting")));
            // Empty UserId and CoNo print as "|": the registration is stored, but no account was
            // opened.
            Assert.Equal("|", Site.Sql("SELECT UserId, CoNo FROM T_VipRegister WHERE VipCaption = 'waiting'"));
        }
        finally { Site.Sql("UPDATE CoSystem SET AutoVipuesrAdd = 1"); }
    }
}
