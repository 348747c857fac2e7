<%@ Page Language="C#" CodeFile="index.aspx.cs" Inherits="Main" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title><%= HttpUtility.HtmlEncode(Convert.ToString(Session["SysTitle"])) %></title>
</head>
<frameset rows="60,*" border="0">
    <frame name="banner" src="lt_index_Ot.aspx?sysUser=<%= HttpUtility.UrlEncode(Request.QueryString["sysUser"]) %>" scrolling="no" />
    <frame name="main" src="chk_rule.aspx?sysUser=<%= HttpUtility.UrlEncode(Request.QueryString["sysUser"]) %>" />
</frameset>
</html>
