<%@ Page Language="C#" CodeFile="WebLogin.aspx.cs" Inherits="member_app_WebLoginA" %>
<%@ Register TagPrefix="uc" TagName="WebPageFoot" Src="WebPageFoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= HttpUtility.HtmlEncode(mCoName) %> 会员登入</title>
</head>
<body>
    <h2 id="CoName"><%= HttpUtility.HtmlEncode(mCoName) %></h2>
    <form id="FormLogin" runat="server">
        <p>帐号：<input type="text" id="TxtUsername" runat="server" maxlength="20" /></p>
        <p>密码：<input type="password" id="TxtPassword" runat="server" maxlength="20" /></p>
        <p><input type="submit" id="CmdLongin" runat="server" value="登入" onserverclick="CmdLongin_Click" /></p>
    </form>
    <p><a href="VipRegAcc.aspx">注册新会员</a></p>
    <uc:WebPageFoot id="WebPageFoot1" runat="server" CoName="<%$ Resources:Resource, CoName %>" />
</body>
</html>
