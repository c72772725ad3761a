<%@ Page Language="C#" %>
<%-- Sign-in stand-in: the campus sign-in service is not rebuilt. It takes an employee code (no password),
     sets Session["EmpCode"] and Session["UserType"] and goes on to the syllabus plan. --%>
<script runat="server">
    protected void btnSignIn_Click(object sender, EventArgs e)
    {
        if (txtEmpCode.Text.Trim() == "")
        {
            lblMsg.Text = "Enter your employee code.";
            return;
        }
        Session["EmpCode"] = txtEmpCode.Text.Trim();
        Session["UserType"] = "E";
        Response.Redirect("~/Default.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
    <form id="form1" runat="server">
        <h3>Syllabus sign-in</h3>
        Employee code: <asp:TextBox ID="txtEmpCode" runat="server" />
        <asp:Button ID="btnSignIn" runat="server" Text="Sign in" OnClick="btnSignIn_Click" />
        <asp:Label ID="lblMsg" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
