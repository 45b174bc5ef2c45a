<%@ Page Language="C#" AutoEventWireup="true" Inherits="TechED_Demo.Web._Default" %>
<%@ Register Src="~/Controls/AutoPost.ascx" TagName="AutoPost" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>TechED_Demo</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:AutoPost ID="AutoPost1" runat="server" ModelTypeName="TechED_Demo.Web.Data.News" />
        <p><a href="News.aspx">News</a></p>
    </form>
</body>
</html>
