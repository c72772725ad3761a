<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/SyllabusFacultyModulePlan.ascx" TagPrefix="uc" TagName="SyllabusFacultyModulePlan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Syllabus Plan</title>
    <link href="node_modules/bootstrap/dist/css/bootstrap.min.css" rel="stylesheet" />
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
    <script src="node_modules/bootstrap/dist/js/bootstrap.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <div class="container-fluid">
            <uc:SyllabusFacultyModulePlan ID="ucSyllabusFacultyModulePlan" runat="server" />
        </div>
    </form>
</body>
</html>
