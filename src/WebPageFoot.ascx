<%@ Control Language="C#" CodeFile="WebPageFoot.ascx.cs" Inherits="member_app_WebPageFoot" %>
<div class="foot">Copyright &copy; <%= HttpUtility.HtmlEncode(CoName) %> All rights reserved.</div>
