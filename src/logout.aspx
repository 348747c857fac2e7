<%@ Page Language="C#" CodeFile="logout.aspx.cs" Inherits="member_app_logout" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title></title>
</head>
<body>
    <script type="text/javascript">top.location.href = "WebLoginRefreshShow.aspx";</script>
    <a href="WebLoginRefreshShow.aspx" target="_top">已登出</a>
</body>
</html>
