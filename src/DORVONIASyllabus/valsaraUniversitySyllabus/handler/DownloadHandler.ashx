<%@ WebHandler Language="C#" Class="DownloadHandler" %>

using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;

// Sends an exam file of ExamPapers: the file at PDFPathNew, or the question file of the exam paper ExamPaperDetailId.
public class DownloadHandler : IHttpHandler
{
    public void ProcessRequest(HttpContext context)
    {
        string FilePath = context.Request.QueryString["PDFPathNew"];

        if (context.Request.QueryString["ExamPaperDetailId"] != null)
        {
            SqlConnection conCampus = new SqlConnection(ConfigurationManager.ConnectionStrings["MELSARIXCampusConnectionString"].ToString());
            SqlParameter[] aparam = new SqlParameter[1];
            aparam[0] = new SqlParameter("@ExamPaperDetailId", context.Request.QueryString["ExamPaperDetailId"]);
            FilePath = SqlHelper.ExecuteScalar(conCampus, CommandType.StoredProcedure, "procGetExamPaperDetail", aparam).ToString();
        }

        // Only a file inside the exam papers' folder is sent.
        string ExamPapersFolder = context.Server.MapPath("~/ExamPapers").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string FullPath = Path.GetFullPath(context.Server.MapPath(FilePath));
        if (!FullPath.StartsWith(ExamPapersFolder))
        {
            context.Response.StatusCode = 404;
            return;
        }

        context.Response.ContentType = "application/pdf";
        context.Response.AddHeader("Content-Disposition", "attachment; filename=" + Path.GetFileName(FilePath));
        context.Response.TransmitFile(FullPath);
    }

    public bool IsReusable
    {
        get { return false; }
    }
}
