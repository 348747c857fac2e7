<%@ Page Language="C#" CodeFile="today_wagers_List.aspx.cs" Inherits="member_app_today_wagers_List" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>今日投注单</title>
    <script type="text/javascript">
        var lPageRow = "<%= HttpUtility.UrlEncode(Convert.ToString(Request.QueryString["PageRow"])) %>";
        function GoPage(vPageId) {
            location.href = "today_wagers_list.aspx?GameType=<%= HttpUtility.UrlEncode(mGameType) %>&PageRow=" + lPageRow + "&Pageid=" + vPageId;
        }
        // Called by today_wagers_List_Sub.aspx: marks the wagers in vRows ([sysid, ChipEdit]) that the office edited.
        function ShowTableData(vRows, vEdited) {
            var list = document.getElementById("TabTbody");
            for (var i = 0; i < vRows.length; i++) {
                for (var j = 0; list && vRows[i][1] == 1 && j < list.rows.length; j++) {
                    if (parseInt(list.rows[j].cells[0].textContent, 10) == vRows[i][0]) {
                        list.rows[j].style.backgroundColor = "#FFE0E0";
                    }
                }
            }
            document.getElementById("EditNote").style.display = vEdited == 1 ? "" : "none";
        }
    </script>
</head>
<body>
    <p>会员：<span id="TxtUsername" runat="server"></span> 信用额度：<span id="xynd" runat="server"></span> <span id="LabBzname" runat="server"></span></p>
    <p>期数：<span id="Labtmwinno" runat="server"></span></p>
    <p id="EditNote" style="display:none">有注单已被修改（红底）</p>
    <table border="1">
        <thead><tr><th>单号/时间</th><th>内容 @ 赔率</th><th>金额</th></tr></thead>
        <tbody id="TabTbody" runat="server"></tbody>
    </table>
    <p>
        第 <select id="DDPage" runat="server" onchange="GoPage(this.value)"></select> 页，共 <asp:Label id="ContSumPage" runat="server" /> 页，
        本页合计：<asp:Label id="LabTje" runat="server" />
    </p>
    <input type="button" id="btnCancel" runat="server" value="返回" />
    <iframe style="display:none" src="today_wagers_List_Sub.aspx?GameType=<%= HttpUtility.UrlEncode(mGameType) %>&amp;Pageid=<%= HttpUtility.UrlEncode(Convert.ToString(Request.QueryString["Pageid"])) %>&amp;sa=<%= HttpUtility.UrlEncode(Convert.ToString(String.IsNullOrEmpty(Request.QueryString["PageRow"]) ? Application["PageRowNumberList"] : Request.QueryString["PageRow"])) %>"></iframe>
</body>
</html>
