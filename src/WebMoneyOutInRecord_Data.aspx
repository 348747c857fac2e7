<%@ Page Language="C#" CodeFile="WebMoneyOutInRecord_Data.aspx.cs" Inherits="member_app_WebMoneyOutInRecord_Data" %>
