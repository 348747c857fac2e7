<%@ Page Language="C#" CodeFile="Select_lt.aspx.cs" Inherits="member_app_select_lt" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>投注区</title>
</head>
<body>
    <iframe id="IFrameSelectLt" runat="server" width="100%" height="200" frameborder="0"></iframe>
    <p><a id="wagers_list" runat="server">今日投注单</a></p>
</body>
</html>
