<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/TestList.ascx" TagName="TestList" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/AddNew.ascx" TagName="AddNew" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>News</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:TestList ID="TestList1" runat="server" />
        <uc1:AddNew ID="AddNew1" runat="server" />
    </form>
</body>
</html>
