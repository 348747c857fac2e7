<%@ Page Language="C#" CodeFile="member_app_WebLoginRefreshShow.cs" Inherits="member_app_WebLoginRefreshShow" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>已登出</title>
</head>
<body>
    <p>您已登出，或登入已逾时。</p>
    <p><a href="WebLogin.aspx" target="_top">重新登入</a></p>
</body>
</html>
