<%@ Page Language="C#" CodeFile="today_wagers_print.aspx.cs" Inherits="member_app_today_wagers_print" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>投注单</title>
</head>
<body onload="window.print()">
    <p>期数：<span id="Labtmwinno" runat="server"></span> 单号：<%= HttpUtility.HtmlEncode(Request.QueryString["PrintNo"]) %></p>
    <table border="1">
        <thead><tr><th>内容 @ 赔率</th><th>金额</th></tr></thead>
        <tbody id="TabTbody" runat="server"></tbody>
    </table>
    <input type="button" id="btnCancel" runat="server" value="返回" />
</body>
</html>
