<%@ Page Language="C#" CodeFile="web_update_net.aspx.cs" Inherits="member_app_WebUpdateNet" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>网站更新</title>
</head>
<body>
    <h3>网站正在更新，请稍后再来</h3>
    <p>更新时间：<span id="UpdateTime"><%= HttpUtility.HtmlEncode(Request.QueryString["UpdateTime"]) %></span></p>
    <p id="Message"><%= HttpUtility.HtmlEncode(Request.QueryString["Message"]) %></p>
</body>
</html>
