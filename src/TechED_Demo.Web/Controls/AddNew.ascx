<%@ Control Language="C#" AutoEventWireup="true" Inherits="TechED_Demo.Web.Controls.AddNew" %>
<%@ Register Assembly="TechED_Demo.Utility" Namespace="TechED_Demo.Utility.UI" TagPrefix="cc" %>
<p>Id <cc:EntityTextBox ID="txtId" runat="server" EntityType="TechED_Demo.Web.Data.News" /></p>
<p>Title <cc:EntityTextBox ID="txtTitle" runat="server" EntityType="TechED_Demo.Web.Data.News" /></p>
<p>PostDate <cc:EntityTextBox ID="txtPostDate" runat="server" EntityType="TechED_Demo.Web.Data.News" /></p>
<p>Body <cc:EntityTextBox ID="txtBody" runat="server" EntityType="TechED_Demo.Web.Data.News" /></p>
<asp:Button ID="Button1" runat="server" Text="Add" OnClick="Button1_Click" />
