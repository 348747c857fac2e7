<%@ Page Language="C#" CodeFile="lt_index_Ot.aspx.cs" Inherits="member_app_lt_index_Ot" %>
<%@ Register TagPrefix="uc" TagName="WebMoneyManToolMenu" Src="WebMoneyManToolMenu.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title></title>
</head>
<body>
    <b><%= HttpUtility.HtmlEncode(GetGlobalResourceObject("Resource", "SysTitle")) %></b>
    <uc:WebMoneyManToolMenu id="WebMoneyManToolMenu1" runat="server" />
</body>
</html>
