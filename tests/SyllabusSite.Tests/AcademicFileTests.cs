/*
 * Drives the academic file modal of a viewed subject through real postbacks and checks the exam
 * evaluation links, the document lists, the syllabus report paths, the course file hand-over and
 * the assignment modal in the returned HTML. Most tests start from AcademicFile, which signs in as
 * 3001, views the subjects and clicks the image button. Marking read and deleting change what the
 * running site holds, so later asserts read the refreshed page.
 */
using Xunit;
using static Site;

public class AcademicFileTests
{
    static Site AcademicFile()
    {
        var site = Viewing("3001");
        // An image button posts its click as name.x and name.y coordinates with no event target,
        // and Name finds the full rendered name that carries the user control's prefix.
        string button = site.Name("imgbtnAcademicFile");
        site.Post(new() { [button + ".x"] = "4", [button + ".y"] = "4" });
        return site;
    }

    [Fact]
    public void AcademicFileShowsTheExamEvaluationReportAndPaperLinksOrTheirAbsence()
    {
        var site = AcademicFile();
        Assert.Contains("$('#mdldivSyllaBus').modal('show');", site.Html);
        Assert.Contains(">Mid Semester 2</option>", site.Html);
        Assert.Contains("MELSARIXCampusReports/StudentResultSummaryReport", site.Html);
        Assert.Contains("ExamTypeID = 1", site.Html);
        Assert.Equal("Answer Sheet", site.Text("hlAnswerPaper"));
        Assert.Contains("handler/DownloadHandler.ashx?ExamPaperDetailId=1", site.Tag("hlQuestionPaper"));
        // Posting exam type 2 with the View button swaps both links to their placeholder text, and
        // the answer link then renders with no href at all.
        site.Post(new() { [Uc + "drpExamTypeEval"] = "2", [Uc + "btnViewMIDExamEvalution"] = "View" });
        Assert.Equal("No Answer Sheet", site.Text("hlAnswerPaper"));
        Assert.Equal("No Question Paper", site.Text("hlQuestionPaper"));
        Assert.DoesNotContain("href", site.Tag("hlAnswerPaper"));
    }

    [Fact]
    public void DownloadHandlerSendsTheNamedExamFileOrTheExamPapersQuestionFileAndNothingOutsideExamPapers()
    {
        var site = new Site();
        // A fresh session that has not signed in asks the handler directly: PDFPathNew names a
        // file path and ExamPaperDetailId a stored paper. A path outside the exam papers folder
        // must not return Web.config's contents.
        Assert.Contains("DS Mid Semester 1 Answer", site.Get("handler/DownloadHandler.ashx?PDFPathNew=~/ExamPapers/DS-MID1-Answer.pdf"));
        Assert.Contains("DS Mid Semester 1 Question", site.Get("handler/DownloadHandler.ashx?ExamPaperDetailId=1"));
        Assert.DoesNotContain("connectionString", site.Get("handler/DownloadHandler.ashx?PDFPathNew=~/Web.config"));
    }

    [Fact]
    public void DocumentTypesListTheirDocumentsAndChapterWiseAndLabTypesTheirOwn()
    {
        var site = AcademicFile();
        Assert.Contains("Semester <span", site.Html);
        Assert.Contains("Chapter Wise Documents", site.Html);
        // The index picks among the data list's postback targets in page order. Per the asserts,
        // row 0 lists the unit notes, row 3 the chapter files in their place, and row 2 the lab
        // files.
        site.Click("dlDocumentTypeDetailsEmp", 0);
        Assert.Contains("DS-Unit1-Notes.pdf", site.Html);
        Assert.Contains("DocumentId=", site.Tag("hlViewOrDownload"));
        site.Click("dlDocumentTypeDetailsEmp", 3);
        Assert.Contains("DS-Chapter1.pdf", site.Html);
        Assert.DoesNotContain("DS-Unit1-Notes.pdf", site.Html);
        site.Click("dlDocumentTypeDetailsEmp", 2);
        Assert.Contains("DS-Lab1.pdf", site.Html);
    }

    [Fact]
    public void MarkingADocumentReadOrDeletingItRefreshesTheList()
    {
        var site = AcademicFile();
        site.Click("dlDocumentTypeDetailsEmp", 0);
        // The link text before and after the click only has to differ, so the test holds whichever
        // way the toggle goes.
        string before = site.Text("lnkMarkAsRead");
        site.Click("lnkMarkAsRead");
        Assert.NotEqual(before, site.Text("lnkMarkAsRead"));
        Assert.Contains("DS-Unit2-Notes.pdf", site.Html);
        // Index 1 is the second delete link in page order, which the asserts expect to remove the
        // Unit 2 notes and keep Unit 1.
        site.Click("lnkDeleteDocument", 1);
        Assert.DoesNotContain("DS-Unit2-Notes.pdf", site.Html);
        Assert.Contains("DS-Unit1-Notes.pdf", site.Html);
    }

    [Fact]
    public void SyllabusReportsShowTheirPathsAndParameters()
    {
        var site = AcademicFile();
        // Button posts name=value, as a submit button would.
        site.Button("btnViewPart1", "Part 1");
        Assert.Contains("MELSARIXCampusReports/NBASyllabusReportPart1", site.Html);
        Assert.Contains("SyllabusId = 1", site.Html);
        site.Button("btnViewPart2", "Part 2");
        Assert.Contains("MELSARIXCampusReports/NBASyllabusReportPart2", site.Html);
        site.Click("lnkCloseSyllabusDetail");
        Assert.Contains("$('#mdldivSyllaBus').modal('hide');", site.Html);
        // A second session signed in as 1001 is needed, because for 3001 the summary report button
        // does not render at all.
        var dean = SignIn("1001");
        dean.Button("btnViewReport", "Summary Report");
        Assert.Contains("$('#mdldivSyllaBusSummaryReport').modal('show');", dean.Html);
        Assert.Contains("MELSARIXCampusReports/SyllabusModuleTopicSummary", dean.Html);
    }

    [Fact]
    public void CourseFileHandsTheSubjectOverToTheDocumentPage()
    {
        var site = AcademicFile();
        site.Button("btnFile", "Course File");
        // Location is the final request URI after redirects, so the query string checked here is
        // the one the redirect carried.
        Assert.Equal("/DownloadAcadecmiDocument.aspx", site.Location.AbsolutePath);
        Assert.Equal("?MYDocAcademicYear=2026&StreamId=1&SemId=3&ClassId=1&EmpCode=3001&SubjectId=301", site.Location.Query);
    }

    [Fact]
    public void AssignmentModalCarriesTheRowAndItsFrameFollowsTheChoice()
    {
        var site = Viewing("3001");
        site.Click("lnkAssiTuto");
        Assert.Contains("$('#mdldvAssTutPopup').modal('show');", site.Html);
        // The whole semicolon-joined string is compared, so any change in the order or content of
        // the carried values fails the test.
        Assert.Equal("1;301;3;T;1;2026;3001", site.Text("lblPara"));
        Assert.Contains("src=\"../Assignment2.aspx\"", site.Tag("ifrmAssignment"));
        // The event target names the second radio item ($1), as a radio list's autopostback sends
        // it, along with the list's value M; the iframe source then switches page.
        site.Post(new() { ["__EVENTTARGET"] = Uc + "rdoAssimentMarks$1", [Uc + "rdoAssimentMarks"] = "M" });
        Assert.Contains("src=\"../AssignmentMarks2.aspx\"", site.Tag("ifrmAssignment"));
    }
}
