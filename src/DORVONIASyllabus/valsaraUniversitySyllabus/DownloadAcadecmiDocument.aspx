<%@ Page Language="C#" %>
<%-- Stand-in: the campus system's course file page is not rebuilt. It shows the query string values the syllabus control handed it. --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Course File</title></head>
<body>
    <h3>Course File (stand-in)</h3>
    <% foreach (string key in Request.QueryString) { %><div><%: key %>: <%: Request.QueryString[key] %></div><% } %>
</body>
</html>
