<%@ Page Language="C#" CodeFile="member_app_today_wagers_List_Sub.cs" Inherits="member_app_today_wagers_List_Sub" %>
