<%@ Control Language="C#" AutoEventWireup="true" Inherits="TechED_Demo.Web.Controls.TestList" %>
<%@ Register Assembly="TechED_Demo.Utility" Namespace="TechED_Demo.Utility.UI" TagPrefix="cc" %>
<cc:SortSaver ID="SortSaver1" runat="server" SortFields="Id,Title,PostDate" />
<table>
    <tr>
        <th><cc:SortLinkButton ID="SortLinkButton1" runat="server" SortField="Id" Text="Id" OnClick="SortLinkButton_OnClick" /></th>
        <th><cc:SortLinkButton ID="SortLinkButton2" runat="server" SortField="Title" Text="Title" OnClick="SortLinkButton_OnClick" /></th>
        <th><cc:SortLinkButton ID="SortLinkButton3" runat="server" SortField="PostDate" Text="PostDate" OnClick="SortLinkButton_OnClick" /></th>
        <th>Body</th>
    </tr>
    <asp:Repeater ID="rptList" runat="server">
        <ItemTemplate>
            <tr>
                <td><%# Eval("Id") %></td>
                <td><a href="News.aspx?id=<%# Eval("Id") %>"><%# HttpUtility.HtmlEncode(Eval("Title")) %></a></td>
                <td><%# Eval("PostDate") %></td>
                <td><%# HttpUtility.HtmlEncode(Eval("Body")) %></td>
            </tr>
        </ItemTemplate>
    </asp:Repeater>
</table>
