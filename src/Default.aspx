<%@ Page Language="C#" CodeFile="member_app_Default.cs" Inherits="member_app_Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta http-equiv="refresh" content="0; url=WebLogin.aspx" />
    <title></title>
</head>
<body>
    <script type="text/javascript">location.replace("WebLogin.aspx");</script>
    <a href="WebLogin.aspx">登入</a>
</body>
</html>
