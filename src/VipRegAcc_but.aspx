<%@ Page Language="C#" CodeFile="VipRegAcc_but.aspx.cs" Inherits="member_app_VipRegAcc_but" %>
