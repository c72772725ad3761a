<%@ Page Language="C#" %>
<%-- Stand-in: the campus system's assignment page is not rebuilt. It shows Session["AssimentPara"], which the syllabus control handed it. --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Assignments</title></head>
<body>Assignments (stand-in): <%: Session["AssimentPara"] %></body>
</html>
