<%@ Control Language="C#" CodeFile="WebMoneyManToolMenu.ascx.cs" Inherits="member_app_WebMoneyManToolMenu" %>
<div class="menu">
    <a href="chk_rule.aspx?sysUser=<%= HttpUtility.UrlEncode(Request.QueryString["sysUser"]) %>" target="main">选择游戏</a> |
    <a href="logout.aspx" target="_top">登出</a>
</div>
