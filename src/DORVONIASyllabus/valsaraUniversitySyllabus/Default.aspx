<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/SyllabusFacultyModulePlan.ascx" TagPrefix="uc" TagName="SyllabusFacultyModulePlan" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Syllabus Plan</title>
    <link href="node_modules/bootstrap/dist/css/bootstrap.min.css" rel="stylesheet" />
    <script src="node_modules/jquery/dist/jquery.min.js"></script>
    <script src="node_modules/bootstrap/dist/js/bootstrap.min.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <script type="text/javascript">
            // Mono's MicrosoftAjax takes Chromium for Safari and finishes a script that an async post loads twice; the second finish finds no task.
            var loader = Sys._ScriptLoader.getInstance(), handler = loader._scriptLoadedHandler;
            loader._scriptLoadedDelegate = function (scriptElement, loaded) { if (loader._currentTask) handler.call(loader, scriptElement, loaded); };
        </script>
        <div class="container-fluid">
            <uc:SyllabusFacultyModulePlan ID="ucSyllabusFacultyModulePlan" runat="server" />
        </div>
    </form>
</body>
</html>
