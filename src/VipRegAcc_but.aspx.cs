/*
 * Handles a posted member registration form. It checks the required fields in a fixed order, then
 * opens one OleDb connection that every helper uses through the myConnection field, so the helpers
 * only work while Page_Load holds it open. With the form read, it looks up the currency and
 * country names, tries to create the member account through lVipComplete, inserts the full
 * registration row and writes script that calls into the parent window. When automatic account
 * creation is switched off, the row is stored without a member id and the parent is told to wait.
 * Otherwise a mail is sent and the parent gets the new id and the mail result.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Security.Cryptography;

public partial class member_app_VipRegAcc_but : System.Web.UI.Page
{
    /// <summary>
    /// Opened in Page_Load and closed in its finally block; ListCountry, lListMoney, lVipComplete,
    /// lSendEmail and AddCountries run their commands on it and assume it is already open.
    /// </summary>
    private OleDbConnection myConnection;
    public string mCoName = "";
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only POST requests are processed; any other request type leaves Page_Load without doing
        // anything.
        if (this.Page.Request.RequestType.ToLower() == "post")
        {
            // Each check writes an alert plus history.back and stops at the first failing field,
            // so the user sees one message per submit, and this order decides which message
            // appears when several fields are empty; each of these fields must be present in the
            // post.
            if (Request.Form["fName"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入名字！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["lName"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入姓氏！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["dob_year"].ToString()=="-1"||Request.Form["dob_month"].ToString()=="-1"||Request.Form["dob_day"].ToString()=="-1")
            {
                Response.Write("<script>alert('请输入出生日期！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["email"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入电子邮件地址！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["postcode"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入 邮政编码 ！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["reg_username"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入 账户名称 ！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["challenge_1"].ToString() == "-1")
            {
                Response.Write("<script>alert('请输入 安全问题 ！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["response_1"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入 安全问题回答 ！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else if (Request.Form["reg_password"].ToString().Trim().Length == 0)
            {
                Response.Write("<script>alert('请输入密码 ！')</script>");
                Response.Write("<script>history.back();</script>");
                return;
            }
            else 
            {
                // Question texts are indexed by the challenge_1 select value, so the stored
                // challenge is the text and not the number; for example a value of "1" stores the
                // second entry, which means the form's option values must stay 0 to 7 in this same
                // order.
                string[] aQAnswer = new string[8]
		{"我最喜欢的球员?","我的第一所学校?","我的第一辆车?","我的第一只宠物的名字?","母亲的婚前姓氏?","母亲的生日(日期/月份/年份)?","周年纪念日(日期/月份/年份)?","配偶的中间名?"};

                string sTitle = Request.Form["title"].ToString();
                string sFName = Request.Form["fName"].ToString().Trim();
                string sLName = Request.Form["lName"].ToString().Trim();
                string sDate1 = "";
                string sEmail = "";
                string sTelePhone = "";
                string sCountryID = "";
                string sCountry = "";
                string sAddr_House = "";
                string sAddr_Street1 = "";
                string sAddr_Street2 = "";
                string sAddr_City = "";
                string sAddr_Region = "";
                string sPostCode = "";
                string sRegUserName = "";
                string sRegPassWord = "";
                string sMonyType_EN = "";
                string sTypeMoney = "";
                string sTypeMoneyId = "";
                string sChallenge1 = "";
                string sResponse1 = "";
                string sPromoCode = "";
                string sAcceptTerms = "";
                string sKeepInformed = "";
                bool sResult = false;
                string sVipUserId = "";
                string sCoNo = "";
                string aSqlInsert = "";
                string sClientIP;
                OleDbCommand objCommand;

                // The date parts are joined as sent, so year 1990, month 5 and day 3 give
                // "1990/5/3", with no padding and no check of the day against the month.
                sDate1=Request.Form["dob_year"].ToString()+"/"+Request.Form["dob_month"].ToString()+"/"+Request.Form["dob_day"].ToString();
                sEmail = Request.Form["email"].ToString();
                sTelePhone = Request.Form["telephone"].ToString();
                sCountryID = Request.Form["country_code"].ToString();
                sAddr_House = Request.Form["fhouse"].ToString();
                sAddr_Street1=Request.Form["addr_street_1"].ToString();
                sAddr_Street2 = Request.Form["addr_street_2"].ToString();
                sAddr_City = Request.Form["addr_city"].ToString();
                sAddr_Region = Request.Form["addr_region"].ToString();
                sPostCode = Request.Form["postcode"].ToString();
                sRegUserName = Request.Form["reg_username"].ToString();
                sRegPassWord = Request.Form["reg_password"].ToString();
                sMonyType_EN = Request.Form["ccy_code"].ToString();
                sChallenge1 = Request.Form["challenge_1"].ToString();
                // The "-1" value was already rejected above, so the else branch is the one that
                // runs; a non-numeric value or an index outside 0 to 7 throws here.
                if (Int32.Parse(sChallenge1) == -1)
                {
                    sChallenge1 = "";
                }
                else
                {
                    sChallenge1 = aQAnswer[Int32.Parse(sChallenge1)];
                }
                sResponse1 = Request.Form["response_1"].ToString();
                sPromoCode = Request.Form["fb_promo_code"].ToString();
                // An unticked checkbox is absent from the posted form, so it is tested for null
                // before being read.
                if (Request.Form["acceptTerms"] != null)
                {
                    sAcceptTerms = Request.Form["acceptTerms"].ToString();
                }
                if (Request.Form["keepInformed"] != null)
                {
                    sKeepInformed = Request.Form["keepInformed"].ToString();
                }
                // The connection is opened before the try, so if Open throws, the finally block is
                // not reached.
                myConnection = new OleDbConnection(Application["MySqlConn"].ToString());
                myConnection.Open();
                try
                {

                    // Both return values are ignored: an unknown currency or country code leaves
                    // empty strings, and those are stored as they are.
                    lListMoney(sMonyType_EN, out sTypeMoneyId, out sTypeMoney);
                    ListCountry(sCountryID, out sCountry);

                    sClientIP = Request.UserHostAddress;
                    // A true result with an empty sVipUserId means automatic account creation is
                    // off; false means the counter claim or the account add failed.
                    sResult = lVipComplete(sRegUserName, sClientIP, sRegPassWord, out sVipUserId, out sCoNo);
                    if (!sResult)
                    {
                        // Closing here and again in finally causes no error, since Close on an
                        // already closed OleDbConnection does nothing.
                        myConnection.Close();
                        Response.Write("<script>alert('会员注册不能通过,请重试！')</script>\r\n");
                        return;
                    }
                    // "1" means an account was created and "0" means the registration waits; the
                    // flag only picks which parent callback runs after the insert.
                    string aRegStatus = "1";
                    if (sVipUserId == "")
                    {
                        aRegStatus = "0";
                    }
                    // OleDb binds "?" placeholders by position, not by name, so the 25 values in
                    // aInsertValues must follow the column list exactly; a new column needs its
                    // value at the same position.
                    aSqlInsert = "INSERT INTO T_VipRegister  " +
                    " (VipTitle, VipName, VipSurname, VipBirthday, VipEmail, telephoneA,  " +
                    "  VipCountryID, VipCountry, addr_house, addr_streetA, addr_streetB,  " +
                    "  addr_city, addr_region, postcode, VipCaption, VipPwd, VipMoneyStypeId, VipMoneyStype, challenge, response, SourceCode,RegDate,VipAddip,UserId,CoNo " +
                    " ) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                    objCommand = new OleDbCommand(aSqlInsert, myConnection);
                    // RegDate is stored as a "yyyy-MM-dd HH:mm:ss" string taken from the server's
                    // local clock.
                    string[] aInsertValues = new string[] { sTitle, sFName, sLName, sDate1,
                        sEmail, sTelePhone, sCountryID, sCountry,
                        sAddr_House, sAddr_Street1, sAddr_Street2, sAddr_City, sAddr_Region,
                        sPostCode, sRegUserName, sRegPassWord, sTypeMoneyId, sTypeMoney,
                        sChallenge1, sResponse1, sPromoCode, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), sClientIP, sVipUserId, sCoNo };
                    foreach (string aInsertValue in aInsertValues)
                    {
                        objCommand.Parameters.AddWithValue("?", aInsertValue);
                    }
                    // An insert that affects no rows is treated as failure, but the account
                    // lVipComplete may already have created is not removed here.
                    if (objCommand.ExecuteNonQuery() == 0)
                    {
                        Response.Write("<script>alert('会员注册不能通过,请查注册所添信息！')</script>\r\n");
                        myConnection.Close();
                        return;
                    }
                    if (aRegStatus == "0")
                    {
                    
                        // Both callbacks are functions in the parent window, so this response only
                        // has an effect when the page is loaded inside a frame of a page that
                        // defines them.
                        Response.Write("<script>parent.RegUserWait();</script>\r\n");
                    }
                    else
                    {
                        // A failed mail does not fail the registration; it only passes false as
                        // the second argument to RegUserSuccess.
                        sResult = lSendEmail(sCoNo, sVipUserId, sEmail);
                        if (!sResult)
                        {
                            Response.Write("<script>parent.RegUserSuccess('" + sVipUserId + "',false) ;</script>");
                        }
                        else 
                        {
                            Response.Write("<script>parent.RegUserSuccess('" + sVipUserId + "',true) ;</script>");
                        }

                     }
               
                }
                finally
                {
                    myConnection.Close();
                }
                
                
            }
            
        }
    }

    /// <summary>
    /// Inserts one T_Vipcountry row per code, pairing aCountryIds[n] with aCountryNames[n] by
    /// position. An entry added to or removed from one array must be matched at the same index in
    /// the other, and the names array must be at least as long as the ids array. Each row is its
    /// own command, so a failing insert throws and leaves the earlier rows in place.
    /// </summary>
    private void AddCountries()
    {
        String[] aCountryIds = new string[] {"BT","TO","CN","MO","CF","DK","UA","UZ","UG","UY","TD","GE","YE","AM","IQ","BZ","CV","RU","HR","GM","IS",
"GN","GP","GW","LI","CG","LY","LR","CA","GH","GA","HU","MP","PN","ZA","KR","QA","RW","LU","IN","ID","GT","EC",
"ER","TW","KG","DJ","TV","KZ","CO","CR","CM","TM","KN","LC","ST","VC","PM","CX","SH","SM","GY","TZ","EG",
"ET","KI","TJ","SN","RS","SL","CY","SC","MX","TG","DM","DO","AT","VE","BD","AO","AI","AG","AD","FM","NI",
"NG","NE","NP","PS","BS","PK","BB","PG","PY","PA","BH","BR","BF","BI","BV","GR","PW","CK","KY","DE","SB",
"TK","LV","NO","CZ","MD","MA","MC","BN","FJ","SZ","SK","SI","LK","SG","NC","NZ","JP","CL","TL","KH","GD",
"GL","VA","MU","BE","MR","SA","FR","GF","PF","FO","PL","BA","BW","TH","HN","HT","AU","IE","EE","JM","TC",
"TT","BO","SE","CH","WF","VU","RE","BY","BM","GI","FK","KW","KM","CI","CC","PE","TN","LT","SO","JO","NA",
"NU","RO","UM","WS","LA","KE","FI","SR","UK","VG","IO","NL","AN","MZ","LS","SV","PT","MN","MS","ES","WE",
"NF","BJ","ZM","GQ","HM","VN","ZW","AZ","AF","DZ","AL","AE","OM","AR","AW","MK","MV","MW","MQ","MY","YT",
"MH","MT","MG","ML","LB","ME"};

        String[] aCountryNames = new string[] {"不丹","东加","中国","中国澳门","中非共和国","丹麦","乌克兰","乌兹别克","乌干达","乌拉圭","乍得","乔治亚","也门","亚美尼亚","伊拉克","伯利兹",
"佛得角","俄罗斯","克罗地亚","冈比亚","冰岛","几内亚","几内亚比索","几内亚比索","列支敦斯登","刚果","利比亚","利比里亚","加拿大","加纳","加蓬","匈牙利","北马利亚纳群岛","匹特开恩群岛","南非","南韩","卡塔尔","卢旺达","卢森堡","印度","印度尼西亚","危地马拉","厄瓜多尔",
"厄立特里亚","台湾","吉尔吉斯","吉布提","吐瓦鲁","哈薩克斯坦","哥伦比亚","哥斯达黎加","喀麦隆","土库曼斯坦","圣克里斯托佛岛及尼维斯岛","圣卢西亚","圣多美普林西比","圣文森特和格林纳丁斯","圣皮埃尔和密克隆群岛","圣诞岛",
"圣赫勒拿","圣马利诺","圭亚那","坦桑尼亚共和国","埃及","埃塞俄比亚","基里巴斯","塔吉克","塞内加尔","塞尔维亚","塞拉利昂","塞浦路斯","塞舌尔","墨西哥","多哥","多米尼克","多米尼加共和国",
"奧地利","委內瑞拉","孟加拉","安哥拉","安圭拉岛","安提瓜和巴布达","安道尔","密克罗尼西亚联邦","尼加拉瓜","尼日利亚","尼日尔","尼泊尔","巴勒斯坦","巴哈马","巴基斯坦","巴巴多斯","巴布亚新几內亚","巴拉圭","巴拿马",
"巴林","巴西","布基纳法索","布隆迪","布韦岛","希腊","帛琉","库克群岛","开曼群岛","德国","所罗门群岛","扥克劳","拉脱维亚","挪威","捷克共和国","摩尔多瓦","摩洛哥","摩纳哥","文莱","斐济",
"斯威士兰","斯洛伐克","斯洛文尼亚","斯里兰卡","新加坡","新喀里多尼亚","新西兰","日本","智利","東帝汶","柬埔寨","格林纳达","格陵兰","梵蒂冈","模里西斯","比利时",
"毛里塔尼亚","沙特阿拉伯","法国","法属圭亚那","法属波利尼西亚","法罗群岛","波兰","波斯尼亚黑塞哥维那","波札那","泰国","洪都拉斯","海地","澳大利亚","爱尔兰共和国","爱沙尼亚","牙买加","特克斯和凯科斯群岛",
"特立尼达和多巴哥","玻利维亚","瑞典","瑞士","瓦利斯和富图纳群岛","瓦努阿图","留尼旺島","白俄罗斯",
"百慕大","直布罗陀","福克兰群岛","科威特","科摩罗","科特迪瓦","科科斯（基林）群岛",
"秘鲁","突尼西亚","立陶宛","索马里","约旦","纳米比亚","纽埃","罗马尼亚","美国本土外小岛屿","美属萨摩亚","老挝","肯雅","芬兰",
"苏利南共和国","英国","英属维尔京群岛","英屬印度洋领地","荷兰","荷属安地列斯","莫桑比克","莱索托","萨尔瓦多","葡萄牙",
"蒙古","蒙塞拉特岛","西班牙","西萨摩亚","诺福克岛","贝宁","赞比亚","赤道几内亚","赫德岛和麦当劳群岛","越南","辛巴威","阿塞拜疆","阿富汗","阿尔及利亚","阿尔巴尼亚","阿拉伯联合酋长国",
"阿曼","阿根廷","阿魯巴","马其顿共和国","马尔代夫","马拉维","马提尼克","马来西亚","马约特","马绍尔群岛","马耳他",
"马达加斯加","马里","黎巴嫩","黑山共和国"};
        string sSql;
        OleDbCommand objCommand;
        int n;
        objCommand = new OleDbCommand();
        objCommand.Connection = myConnection;

        for (n = 0; n < aCountryIds.Length; n++)
        {
            sSql = "INSERT INTO T_Vipcountry  (countryID,country ) VALUES ('" + aCountryIds[n] + "','" + aCountryNames[n] + "')";
            objCommand.CommandText = sSql;
            objCommand.ExecuteNonQuery();
        }
    
    }

    /// <summary>
    /// Returns the country name of the first row whose CountryID equals the given code, or an empty
    /// string and false when no row matches.
    /// </summary>
    private bool ListCountry(string vCountryID, out string vCountry)
    {
        OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("SELECT    countryID,country    " +
         "FROM T_Vipcountry    where CountryID =  ?", myConnection);
        myDataAdapter.SelectCommand.Parameters.AddWithValue("?", vCountryID);
        DataSet myDataSet = new DataSet();
        myDataAdapter.Fill(myDataSet, "T_Vipcountry");
        DataView myDataView1 = myDataSet.Tables["T_Vipcountry"].DefaultView;
        int myCount = myDataView1.Count;
        if (myCount == 0)
        {
            vCountry = "";
            return false;
        }
        DataRow myDataRow;
        myDataRow = myDataSet.Tables["T_Vipcountry"].Rows[0];
        vCountry = myDataRow["country"].ToString();

        return true;
    }

    /// <summary>
    /// Loads the whole TmMoneySys table and returns the id and name of the first row whose English
    /// name matches vMoneyName_EN. Both sides are uppercased, so "usd" matches a row stored as
    /// "Usd". With duplicate names the first row in table order wins. When nothing matches, both
    /// outputs are empty and the result is false.
    /// </summary>
    private bool lListMoney(string vMoneyName_EN, out string vTypeMoneyId,out string vTypeMoney)
    {
        OleDbDataAdapter myDataAdapter = new OleDbDataAdapter("SELECT sysid, TypeMoneyId, MoneyName, RateMoney,  MoneyName_TW, MoneyName_EN, MoneyName_OT " +
        "   FROM TmMoneySys     ", myConnection);
        DataSet myDataSet = new DataSet();
        myDataAdapter.Fill(myDataSet, "TmMoneySys");
        DataView myDataView1 = myDataSet.Tables["TmMoneySys"].DefaultView;
        int myCount = myDataView1.Count;
        DataRow myDataRow;
        // The three lists are filled at the same index for each row, so the position found in list
        // 2 reads the matching id from list 0 and the matching name from list 1.
        ArrayList[] objMoneytypeArray = new ArrayList[3];
        objMoneytypeArray[0] = new ArrayList();
        objMoneytypeArray[1] = new ArrayList();
        objMoneytypeArray[2] = new ArrayList();
        int i;
        for (i = 0; i < myCount; i++)
        {
            myDataRow = myDataSet.Tables["TmMoneySys"].Rows[i];
            objMoneytypeArray[0].Add(myDataRow["TypeMoneyId"].ToString());
            objMoneytypeArray[1].Add(myDataRow["MoneyName"].ToString());
            objMoneytypeArray[2].Add(myDataRow["MoneyName_EN"].ToString().ToUpper());
        }
        int objIndex = objMoneytypeArray[2].IndexOf(vMoneyName_EN.ToUpper());
        if (objIndex == -1)
        {
            vTypeMoneyId = "";
            vTypeMoney = "";
            return false;
        }
        vTypeMoneyId = objMoneytypeArray[0][objIndex].ToString();
        vTypeMoney = objMoneytypeArray[1][objIndex].ToString();

        return true;
    }

    /// <summary>
    /// Creates the member login when the company settings allow it. It reads the first CoSystem row
    /// with ExclusiveModeUse = 1 and returns true with empty outputs when AutoVipuesrAdd is "0".
    /// Otherwise it builds a new id from the default agent and its counter, claims that counter
    /// value with a conditional update, then adds the account through SystemItemClass.VipUserAdd on
    /// the shared connection.
    /// </summary>
    private bool lVipComplete(string vReg_username,string vClientIP, string vReg_password, out string vVipUserId, out string vCono)
    {
        vVipUserId = "";
        vCono = "";
        string sCoNo = "";
        string sDefaultAgent = "";
        string sAgentValue = "";
        string sAutoAddVipuser = "";
        decimal dGiveMoney = 0;
        string sClass_Id = "";
        OleDbCommand objCommand;
        OleDbDataReader myDataReader;
        objCommand = new OleDbCommand("SELECT  CoNo,CoName,defaultAgent,AgentValue,AutoVipuesrAdd,GiveMoney " +
        "  FROM CoSystem  WHERE ExclusiveModeUse  = 1  ", myConnection);
        myDataReader = objCommand.ExecuteReader();
        // Only the first matching row is read; without one, the strings stay empty and dGiveMoney
        // stays 0.
        if (myDataReader.Read())
        {
            sCoNo = myDataReader["CoNo"].ToString();
            sDefaultAgent = myDataReader["defaultAgent"].ToString();
            sAgentValue = myDataReader["AgentValue"].ToString();
            sAutoAddVipuser = myDataReader["AutoVipuesrAdd"].ToString();
            dGiveMoney = decimal.Parse(myDataReader["GiveMoney"].ToString());
        }
        myDataReader.Dispose();
        // Returning true with an empty vVipUserId is how Page_Load tells a waiting registration
        // apart from a created one.
        if (sAutoAddVipuser == "0")
        {
            return true;
        }
        objCommand = new OleDbCommand("SELECT  class_id   FROM ManageAdmin  WHERE AdminId  =  ? ", myConnection);
        objCommand.Parameters.AddWithValue("?", sDefaultAgent);
        myDataReader = objCommand.ExecuteReader();
        if (myDataReader.Read())
        {
            sClass_Id = myDataReader["class_id"].ToString();
        }
        myDataReader.Dispose();

        // For example, agent "AB12XY" with AgentValue "7" gives "AB12" + "0007" = "AB120007". The
        // agent id needs at least four characters and AgentValue must parse as an integer, and a
        // counter above 9999 gives more than four digits.
        string sNewVipuserid = sDefaultAgent.Substring(0, 4) + int.Parse(sAgentValue).ToString("0000");
        vVipUserId = sNewVipuserid;
        vCono = sCoNo;
        
        // The update only increments AgentValue when it still equals the value read above, so two
        // registrations that read the same value cannot both claim it; the one that updates no
        // rows returns false, and the caller then discards the id already placed in vVipUserId.
        OleDbCommand objCommand2 = new OleDbCommand("update CoSystem  set AgentValue = AgentValue +1  where CoNo = ? and AgentValue = ?  ",myConnection);
        objCommand2.Parameters.AddWithValue("?", sCoNo);
        objCommand2.Parameters.AddWithValue("?", sAgentValue);
        if (objCommand2.ExecuteNonQuery() == 0)
        {
            return false;
        }

        // Every self-registered member gets these same constant values passed to VipUserAdd.
        string sCompet = "1";
        string sMember = "1";
        string sSubMember = "1";
        string sLayer = "0";
        string sSuper = "0";
        string sAdvanced = "0";
        string sAddTime = "";
        string sChangeTime = "";

        ClsEncrypt crypt = new ClsEncrypt();
        // The value passed as both password arguments to VipUserAdd is computed from the new id
        // concatenated with the entered password, not from the password alone.
        string aPassWord = crypt.EncryptToNum(sNewVipuserid + vReg_password, "01234567", "1");
        string aMiddleShare = "0";
        string aLowerShare = "0";
        string aMiddleAgent = "0";
        // At creation the add time and the change time are the same timestamp.
        sAddTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        sChangeTime = sAddTime;
        SystemItemClass myClass = new SystemItemClass(Application["TimeZone"].ToString());
        bool oVipuser = myClass.VipUserAdd(this.Page, sDefaultAgent, sCoNo, sNewVipuserid, vReg_username, sClass_Id, sLayer, sSuper, sAdvanced, aMiddleAgent, aLowerShare, aMiddleShare,
            sCompet, sMember, sSubMember, vClientIP, aPassWord, aPassWord, dGiveMoney, sAddTime, sChangeTime, "1",myConnection);
            

        // The counter was already incremented above, so when VipUserAdd fails, the id it would
        // have used is still consumed.
        return oVipuser;

    }

    /// <summary>
    /// Sends the mail using the SMTP settings, title and template stored in the company's CoSystem
    /// row. Without a row, every setting is an empty string. The result is the value returned by
    /// SendMails.
    /// </summary>
    private bool lSendEmail(string vCoNo, string vVipUserid,string vEmailToAdr)
    {
        string sCoNo = "";
        string sCoName = "";
        string sEmailSmtp = "";
        string sEmailAdr = "";
        string sEmailUser = "";
        string sEmailPwd = "";
        string sEmailContent = "";
        string sEmailTitle = "";
 
        OleDbCommand objCommand;
        OleDbDataReader myDataReader;
        objCommand = new OleDbCommand("SELECT  CoNo, CoNameCaption, EMailSmtp, EMailAdr, EMailUser, EMailPwd,EMailTitle, EMailContent " +
        "  FROM CoSystem  WHERE CoNo  = ? ", myConnection);
        objCommand.Parameters.AddWithValue("?", vCoNo);
        myDataReader = objCommand.ExecuteReader();
        if (myDataReader.Read())
        {
            sCoNo = myDataReader["CoNo"].ToString();
            sCoName = myDataReader["CoNameCaption"].ToString();
            sEmailSmtp = myDataReader["EMailSmtp"].ToString();
            sEmailAdr = myDataReader["EMailAdr"].ToString();
            sEmailUser = myDataReader["EMailUser"].ToString();
            sEmailPwd = myDataReader["EMailPwd"].ToString();
            sEmailContent = myDataReader["EMailContent"].ToString();
            sEmailTitle = myDataReader["EMailTitle"].ToString();
        }
        myDataReader.Dispose();
        // Every "*VipId*" marker in the template body is replaced with the new member id; the
        // title is sent unchanged.
        sEmailContent = sEmailContent.Replace("*VipId*", vVipUserid);
    
        ClsSendMails sendMail = new ClsSendMails();
        bool ResultFlag;
        ResultFlag = sendMail.SendMails(sEmailAdr, vEmailToAdr, sEmailSmtp, sEmailUser, sEmailPwd,
            sEmailTitle, sEmailContent,"0");
        if (!ResultFlag)
        {
            return false;
        }
        return true;
    }


}
