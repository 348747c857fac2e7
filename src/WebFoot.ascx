<%@ Control Language="C#" CodeFile="WebFoot.ascx.cs" Inherits="member_app_Web_PageFootCont" %>
<div class="foot">Copyright &copy; <%= HttpUtility.HtmlEncode(CoName) %> All rights reserved.</div>
