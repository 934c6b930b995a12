<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlogShow.aspx.cs" Inherits="URLRewrittingExample.Blogs.BlogShow" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <div id="divTitle" runat="server"></div>
        <span id="spVisitor" runat="server"></span>
        <div id="divContent" runat="server"></div>
    </form>
</body>
</html>
