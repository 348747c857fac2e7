<%@ Page Language="C#" CodeFile="Select_lt_sub.aspx.cs" Inherits="member_app_Select_lt_sub" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title></title>
</head>
<body>
    <table>
        <tr><td>会员</td><td id="UserId"><%= HttpUtility.HtmlEncode(mUserId) %></td></tr>
        <tr><td>信用额度</td><td id="UserXynd"><%= HttpUtility.HtmlEncode(mUserXynd) %> <%= HttpUtility.HtmlEncode(mMoneyName) %></td></tr>
        <tr><td>期数</td><td id="winno"><%= HttpUtility.HtmlEncode(mtmwinno) %> <%= HttpUtility.HtmlEncode(mtmwinName) %></td></tr>
        <tr><td>停止投注</td><td id="StopTime"><%= HttpUtility.HtmlEncode(mStopTime) %></td></tr>
        <tr><td>说明</td><td id="Message"><%= HttpUtility.HtmlEncode(mMessage) %></td></tr>
    </table>
</body>
</html>
