<%@ Control Language="C#" AutoEventWireup="true" Inherits="TechED_Demo.Web.Controls.AutoPost" %>
<script type="text/javascript">
    function chooseall() {
        var inputs = document.getElementById("autoPostBody").getElementsByTagName("input");
        for (var i = 0; i < inputs.length; i++) {
            inputs[i].style.backgroundColor = "#ffc";
        }
    }
</script>
<table>
    <tr><asp:Literal ID="litHead" runat="server" /></tr>
    <tr><asp:Literal ID="litHeadLink" runat="server" /></tr>
    <tr id="autoPostBody"><asp:Literal ID="litBody" runat="server" /></tr>
</table>
