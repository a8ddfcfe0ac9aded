<%@ Page Language="C#" CodeBehind="ResultBILL.aspx.cs" Inherits="PaymentGateway_ResultBILL" %>
<!DOCTYPE html>
<html>
<head id="HEAD1" runat="server">
    <title>Payment status</title>
</head>
<body>
    <form id="Form1" runat="server">
        <div id="divBILLTransactionStatus" runat="server"></div>
        <textarea id="lblBILLTransactionStatus" runat="server" visible="false"></textarea>
    </form>
</body>
</html>
