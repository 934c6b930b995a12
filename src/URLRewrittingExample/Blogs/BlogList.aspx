<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlogList.aspx.cs" Inherits="URLRewrittingExample.Blogs.BlogList" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="rptBlog" runat="server" OnItemDataBound="rptBlog_ItemDataBound">
            <ItemTemplate>
                <asp:LinkButton ID="lnkTitle" runat="server" Text='<%# HttpUtility.HtmlEncode(Eval("Title")) %>' /><br />
            </ItemTemplate>
        </asp:Repeater>
    </form>
</body>
</html>
