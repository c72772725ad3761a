/*
 * Drives the question bank modal of a module: opening it, saving new and edited questions with
 * question and answer files, the refusals for a wrong file type or for a question type at its
 * planned maximum, deleting, and cancel and close. Files go first through Site.Upload, as the file
 * input posts them on its own. Saving then goes through Save as an async post of the panel, so the
 * asserts read the delta while Html keeps the full page for the next click. Stored files are
 * fetched back and their bytes compared.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;
using static Site;

public class QuestionBankTests
{
    /// <summary>
    /// The same bytes are also sent as notes.txt and answer.docx and refused, so the type check
    /// goes by the file name and not by the content.
    /// </summary>
    static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.1\n% question bank test\n%%EOF\n");

    static Site Bank(int module)
    {
        var site = Viewing("3001");
        site.Click("lnkbtnSubject");
        // module is an index into the lnkQueBank targets in page order.
        site.Click("lnkQueBank", module);
        return site;
    }

    /// <summary>
    /// type is the value posted for the question type drop-down. The Save button goes in as
    /// name=value, as a submit button posts it.
    /// </summary>
    static Dictionary<string, string> Question(string type, string title) => new()
    {
        [Uc + "drpQuestionType"] = type, [Uc + "txtQuestionTitle"] = title, [Uc + "txtQueDescription"] = "Describe it.",
        [Uc + "txtAnswerDesc"] = "Like this.", [Uc + "btnSavePEOSub"] = "Save",
    };

    // Save as the browser sends it, an async post of the question bank's panel: returns the panel's delta, and the page stays as it was.
    static string Save(Site site, string type, string title)
    {
        string page = site.Html;
        // The Save button is passed as the source because no event target is set, so
        // ScriptManager1 reads panel|button.
        string delta = site.Async(Uc + "upnlFeesData", Question(type, title), Uc + "btnSavePEOSub");
        site.Html = page;
        return delta;
    }

    // Reopens the question bank and the last question of its list for editing.
    static void EditLastQuestion(Site site)
    {
        site.Click("lnkQueBank");
        // In the pattern, $ anchors the regex at the end of the target, which keeps out the
        // ...IdDele delete links that share the prefix. The last match in page order is taken.
        site.Click("LnkSubjectChapterQuestionAnswerId$", site.Targets("LnkSubjectChapterQuestionAnswerId$").Count - 1);
    }

    [Fact]
    public void OpeningShowsTheModuleItsQuestionsAndThePlannedCountOfEachType()
    {
        var site = Bank(0);
        Assert.Contains("$('#mdldvPopupSerFeesData').modal('show');", site.Html);
        Assert.Equal("Arrays and Lists", site.Text("lblQue"));
        Assert.Contains("Explain dynamic arrays", site.Html);
        // Tabs and line breaks are stripped so the row's cells can be matched as one string: the
        // type name, then two counts.
        Assert.Matches(@"<td>Long Answer</td><td>1</td><td>1</td>", site.Html.Replace("\t", "").Replace("\n", "").Replace("\r", ""));
        Assert.Contains(">Short Answer</option>", site.Html);
    }

    [Fact]
    public void SavingANewQuestionWritesItsFilesIntoTheQuestionBankFolderAndListsIt()
    {
        var site = Bank(0);
        // The answer has the question's file name but different bytes, so the byte compare below
        // shows that each file was stored on its own.
        byte[] answer = Encoding.ASCII.GetBytes("%PDF-1.1\n% answer of the same file name\n%%EOF\n");
        site.Upload("flu1Que", "array-answer.pdf", Pdf);
        site.Upload("flu1Ans", "array-answer.pdf", answer);
        string delta = Save(site, "1", "Define an array");
        Assert.Contains("Record Saved Successfully.", delta);
        Assert.Contains("Define an array", delta);
        EditLastQuestion(site);
        Assert.Contains("Define an array", site.Tag("txtQuestionTitle"));
        string answerFile = Attr(site.Tag("lnkDownloadAns"), "href");
        // The stored path puts the signed-in code 3001 before the file name.
        Assert.Contains("SyllabusQuestionBank/3001array-answer", answerFile);
        // The href is relative, so leading dots and slashes are trimmed before a fresh session
        // fetches it.
        Assert.Equal(Encoding.ASCII.GetString(answer), new Site().Get(answerFile.TrimStart('.', '/')));
        Assert.Equal(Encoding.ASCII.GetString(Pdf), new Site().Get(Attr(site.Tag("lnkDownloadQue"), "href").TrimStart('.', '/')));
    }

    [Fact]
    public void EditingAQuestionFillsTheFormAndSavesTheChange()
    {
        var site = Bank(0);
        site.Click("LnkSubjectChapterQuestionAnswerId$");
        Assert.Contains("Explain dynamic arrays", site.Tag("txtQuestionTitle"));
        Assert.Contains("It doubles its capacity.", site.Html);
        string delta = Save(site, "2", "Explain dynamic arrays and their growth");
        Assert.Contains("Record Saved Successfully.", delta);
        Assert.Contains("Explain dynamic arrays and their growth", delta);
    }

    [Fact]
    public void AFileOfAnotherTypeOrATypeAtItsMaximumSavesNothingNewOrEdited()
    {
        var site = Bank(0);
        site.Upload("flu1Que", "notes.txt", Pdf);
        Assert.Contains("Please Valid File For Question.", Save(site, "1", "Refused upload"));
        site.Upload("flu1Ans", "answer.docx", Pdf);
        Assert.Contains("Please Valid File For Answer.", Save(site, "1", "Refused answer"));
        // Type 2 is at its maximum here, so this save is refused.
        Assert.Contains("Maximum Question Already Enter For this Question Type.", Save(site, "2", "One long answer too many"));
        site.Click("lnkQueBank");
        Assert.DoesNotContain("Refused", site.Html);
        Assert.DoesNotContain("One long answer too many", site.Html);
        // A saved short question that is then edited into type 2 is refused as well, so the
        // maximum holds for edits as well as for new questions.
        Save(site, "1", "A short answer");
        EditLastQuestion(site);
        Assert.Contains("Maximum Question Already Enter For this Question Type.", Save(site, "2", "A short answer made long"));
    }

    [Fact]
    public void ChosenFilesOutliveARefusedSaveAndAreSavedWithTheQuestion()
    {
        var site = Bank(0);
        // Chosen files stay with the upload controls across refused saves and are written with the
        // first save that succeeds.
        site.Upload("flu1Que", "kept-question.pdf", Pdf);
        site.Upload("flu1Ans", "answer.docx", Pdf);
        Assert.Contains("Please Valid File For Answer.", Save(site, "1", "Files kept"));
        site.Upload("flu1Ans", "kept-answer.pdf", Pdf);
        Assert.Contains("Maximum Question Already Enter For this Question Type.", Save(site, "2", "Files kept"));
        Assert.Contains("Record Saved Successfully.", Save(site, "1", "Files kept"));
        EditLastQuestion(site);
        Assert.Contains("SyllabusQuestionBank/3001kept-question", Attr(site.Tag("lnkDownloadQue"), "href"));
        Assert.Contains("SyllabusQuestionBank/3001kept-answer", Attr(site.Tag("lnkDownloadAns"), "href"));
    }

    [Fact]
    public void DeletingAQuestionRefreshesTheList()
    {
        var site = Bank(1);
        Assert.Contains("Define a binary tree", site.Html);
        site.Click("LnkSubjectChapterQuestionAnswerIdDele");
        Assert.Contains("Record Deleted Successfully.", site.Html);
        Assert.DoesNotContain("Define a binary tree", site.Html);
    }

    [Fact]
    public void CancelClearsTheFormAndCloseHidesTheModal()
    {
        var site = Bank(0);
        site.Click("LnkSubjectChapterQuestionAnswerId$");
        site.Button("btnCancelPEOSub", "Cancel");
        // A cleared text box renders with no value attribute, and the hidden question id goes back
        // to 0.
        Assert.DoesNotContain("value=", site.Tag("txtQuestionTitle"));
        Assert.Equal("0", Attr(site.Tag("hfSubjectChapterQuestionAnswerIdQue"), "value"));
        site.Click("lnkCloseFeesSe");
        Assert.Contains("$('#mdldvPopupSerFeesData').modal('hide');", site.Html);
    }
}
