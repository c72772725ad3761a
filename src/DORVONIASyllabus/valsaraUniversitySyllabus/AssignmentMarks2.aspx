<%@ Page Language="C#" %>
<%-- Stand-in: the campus system's assignment and tutorial marks page is not rebuilt. It shows Session["AssimentPara"], which the syllabus control handed it. --%>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>Assignment Marks</title></head>
<body>Assignment and tutorial marks (stand-in): <%: Session["AssimentPara"] %></body>
</html>
