<%@ Page Language="C#" CodeFile="chk_rule.aspx.cs" Inherits="chk_rule" %>
<%@ Register TagPrefix="uc" TagName="WebFoot" Src="WebFoot.ascx" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>选择游戏</title>
    <script type="text/javascript">
        function Agree() {
            var games = document.getElementsByName("game_type");
            for (var i = 0; i < games.length; i++) {
                if (games[i].checked && !games[i].disabled) {
                    location.href = "select_lt.aspx?GameType=" + games[i].value;
                    return;
                }
            }
            alert("请选择游戏！");
        }
    </script>
</head>
<body>
    <p>
        <span id="pgame_typeTm" runat="server"><input type="radio" id="game_typeTm" name="game_type" value="TM" runat="server" />特码</span>
        <span id="pgame_typeD3" runat="server"><input type="radio" id="game_typeD3" name="game_type" value="D3" runat="server" />3D</span>
        <span id="pgame_typeP3" runat="server"><input type="radio" id="game_typeP3" name="game_type" value="P3" runat="server" />排列三</span>
    </p>
    <p id="TmMessage"></p>
    <script type="text/javascript">document.getElementById("TmMessage").innerHTML = "<%= mTmMessage %>";</script>
    <div id="Roul_lt" runat="server"></div>
    <p><input type="button" value="我同意" onclick="Agree()" /> <a href="logout.aspx" target="_top">不同意</a></p>
    <uc:WebFoot id="WebFoot1" runat="server" CoName="<%$ Resources:Resource, CoName %>" />
</body>
</html>
