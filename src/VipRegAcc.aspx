<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>注册新会员</title>
    <script type="text/javascript">
        function RegUserWait() {
            document.getElementById("RegResult").innerHTML = "注册资料已提交，请等待审核开户。";
        }
        function RegUserSuccess(vUserId, vMailed) {
            document.getElementById("RegResult").innerHTML = "注册成功！您的会员帐号是 <b>" + vUserId + "</b>" +
                (vMailed ? "，已发送到您的电子邮件。" : "（通知邮件未能发送）。") + ' <a href="WebLogin.aspx">登入</a>';
        }
    </script>
</head>
<body>
    <h3>注册新会员</h3>
    <form method="post" action="VipRegAcc_but.aspx" target="RegFrame">
        <p>称谓 <select name="title"><option>先生</option><option>女士</option></select>
           名字 <input name="fName" /> 姓氏 <input name="lName" /></p>
        <p>出生日期
            <select name="dob_year"><option value="-1">年</option><% for (int y = DateTime.Now.Year - 18; y >= DateTime.Now.Year - 100; y--) { %><option><%= y %></option><% } %></select>
            <select name="dob_month"><option value="-1">月</option><% for (int m = 1; m <= 12; m++) { %><option><%= m %></option><% } %></select>
            <select name="dob_day"><option value="-1">日</option><% for (int d = 1; d <= 31; d++) { %><option><%= d %></option><% } %></select></p>
        <p>电子邮件 <input name="email" /> 电话 <input name="telephone" /></p>
        <p>国家 <select name="country_code"><option value="CN">中国</option><option value="MO">中国澳门</option><option value="TW">台湾</option><option value="SG">新加坡</option><option value="MY">马来西亚</option></select></p>
        <p>门牌 <input name="fhouse" /> 街道 <input name="addr_street_1" /> <input name="addr_street_2" /></p>
        <p>城市 <input name="addr_city" /> 省/地区 <input name="addr_region" /> 邮政编码 <input name="postcode" /></p>
        <p>账户名称 <input name="reg_username" /> 密码 <input type="password" name="reg_password" />
           货币 <select name="ccy_code"><option value="CNY">人民币</option></select></p>
        <p>安全问题 <select name="challenge_1"><option value="-1">请选择</option>
            <option value="0">我最喜欢的球员?</option><option value="1">我的第一所学校?</option><option value="2">我的第一辆车?</option>
            <option value="3">我的第一只宠物的名字?</option><option value="4">母亲的婚前姓氏?</option><option value="5">母亲的生日(日期/月份/年份)?</option>
            <option value="6">周年纪念日(日期/月份/年份)?</option><option value="7">配偶的中间名?</option></select>
           回答 <input name="response_1" /></p>
        <p>推广码 <input name="fb_promo_code" /></p>
        <p><label><input type="checkbox" name="acceptTerms" value="1" />我同意会员协议</label>
           <label><input type="checkbox" name="keepInformed" value="1" />接收最新消息</label></p>
        <p><input type="submit" value="注册" /></p>
    </form>
    <p id="RegResult"></p>
    <iframe name="RegFrame" style="display:none"></iframe>
</body>
</html>
