<%@ Page Language="C#" CodeFile="WebTm/w8loginok.aspx.cs" Inherits="WebTm.w8loginok" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>登入</title>
</head>
<body>
    <p id="Message"><% switch (Request.QueryString["MessageStr"]) {
        case "0": %>帐号或密码错误，请重新登入。<% break;
        case "1": %>此帐号已在别处登入，请稍后再试。<% break;
        case "2": %>此帐号未启用，请联系您的代理。<% break;
    } %></p>
    <p><a href="WebLogin.aspx">返回登入</a></p>
</body>
</html>
