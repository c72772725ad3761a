/*
 * Exercises the topic plan grids under a viewed subject: expanding a subject, opening a module's
 * topics, and then adding, editing, deleting, approving and locking topic dates, each sent as the
 * postback a browser would make. Module builds the shared starting point by signing in, viewing
 * with the given employee and lecture type, clicking the subject link and then the nth module's
 * topic link. Several tests change stored dates, so later asserts, and a second Module session,
 * read what the site now holds.
 */
using System.Linq;
using Xunit;
using static Site;

public class PlanTests
{
    static Site Module(string signIn, string empCode, string lecType, string subject, int module)
    {
        var site = Viewing(signIn, empCode, lecType);
        site.Click(subject);
        // module is an index into the lnkModuleTopic postback targets in page order, not a module
        // id.
        site.Click("lnkModuleTopic", module);
        return site;
    }

    [Fact]
    public void SubjectLinkOpensItsModulesAndClosesThemAgain()
    {
        var site = Viewing("3001");
        site.Click("lnkbtnSubject");
        Assert.Contains("Arrays and Lists", site.Html);
        Assert.Contains("up-arrow.png", site.Tag("imgdiv"));
        site.Click("lnkbtnSubject");
        Assert.DoesNotContain("Arrays and Lists", site.Html);
        Assert.Contains("down-arrow.png", site.Tag("imgdiv"));
    }

    [Fact]
    public void TopicWithoutDatesShowsOnlyTheFooterToItsOwnerAndTheoryHidesLabBatch()
    {
        // Signed in as 3001 with no employee picked, module 1 of the theory view shows the insert
        // footer but no edit button. The same topic seen by 2001 viewing 3001 has no footer at
        // all.
        var site = Module("3001", null, "T", "lnkbtnSubject", 1);
        Assert.Contains("Binary Trees", site.Html);
        Assert.Contains("txtPlanDateF", site.Html);
        Assert.DoesNotContain("btnEditTopicPlan", site.Html);
        Assert.DoesNotContain("Lab Batch", site.Html);
        var head = Module("2001", "3001", "T", "lnkbtnSubject", 1);
        Assert.Contains("Binary Trees", head.Html);
        Assert.DoesNotContain("txtPlanDateF", head.Html);
    }

    [Fact]
    public void AddingALabDateSavesItAndPreselectsTheBatchInTheNextFooter()
    {
        var site = Module("3001", null, "P", "lnkbtnSubject", 0);
        Assert.Contains("Lab Batch", site.Html);
        // The update panel's name is built from the insert button's target up to $grdTopicDates,
        // plus $upTopicDate. For example, x$grdTopicDates$ctl03$btnInsertTopicPlan gives
        // x$upTopicDate, so the async post names the panel that holds the grid.
        string add = site.Targets("btnInsertTopicPlan")[0];
        site.Async(add.Substring(0, add.IndexOf("$grdTopicDates")) + "$upTopicDate", new()
        {
            [site.Name("txtPlanDateF")] = "27/07/2026", [site.Name("txtActualDateF")] = "28/07/2026",
            [site.Name("txtRemarksF")] = "Don't skip lists", [site.Name("FTdrpLabBatch")] = "B2", ["__EVENTTARGET"] = add,
        });
        // The async answer is a delta, so a script the server registers appears in it as a
        // ScriptContentNoTags entry.
        Assert.Contains("|ScriptContentNoTags|alert('Record Saved Successfully.');", site.Html);
        Assert.Contains("27/07/2026", site.Html);
        Assert.Contains("28/07/2026", site.Html);
        Assert.Contains("Don't skip lists", site.Html);
        // The next footer's batch list must render with B2 already selected.
        Assert.Matches("<option selected=\"selected\" value=\"B2\">", site.Html);
    }

    [Fact]
    public void AddedDateKeepsItsTopicsSemesterWhenATopicOfAnotherSemesterWasOpenedSince()
    {
        // 2001 opens module 0 of the first subject and then module 1 of the second subject before
        // adding a date through the first insert button. The hidden semester field must still read
        // 3 afterwards.
        var site = Module("2001", null, "P", "lnkbtnSubject", 0);
        site.Click("lnkbtnSubject", 1);
        site.Click("lnkModuleTopic", 1);
        site.Post(new() { [site.Name("txtPlanDateF")] = "03/08/2026", ["__EVENTTARGET"] = site.Targets("btnInsertTopicPlan")[0] });
        Assert.Equal("3", Attr(site.Tag("HFSemesterID"), "value"));
    }

    [Fact]
    public void EditingADateSavesItAnEmptyPlannedDateSavesNothingAndCancelKeepsTheRow()
    {
        var site = Module("3001", null, "T", "lnkbtnSubject", 0);
        site.Click("btnEditTopicPlan");
        site.Post(new() { [site.Name("txtPlanDateE")] = "09/07/2026", [site.Name("txtRemarksE")] = "Arrays intro", ["__EVENTTARGET"] = site.Targets("btnUpdateTopicPlan")[0] });
        Assert.Contains("09/07/2026", site.Html);
        Assert.Contains("Arrays intro", site.Html);
        site.Click("btnEditTopicPlan");
        // An empty planned date is posted with new remarks. After cancelling, the page must show
        // the earlier date and none of the unsaved remarks.
        site.Post(new() { [site.Name("txtPlanDateE")] = "", [site.Name("txtRemarksE")] = "lost", ["__EVENTTARGET"] = site.Targets("btnUpdateTopicPlan")[0] });
        site.Click("btnCancelTopicPlan");
        Assert.Contains("09/07/2026", site.Html);
        Assert.DoesNotContain("lost", site.Html);
    }

    [Fact]
    public void DeletingADateTakesItOutOfTheGrid()
    {
        var site = Module("3001", null, "P", "lnkbtnSubject", 0);
        Assert.Contains("Second lab", site.Html);
        // Deletes through the last delete target on the page. The fresh Module session below
        // confirms that the removal was stored and not just re-rendered.
        site.Click("btnDeleteTopicPlan", site.Targets("btnDeleteTopicPlan").Count - 1);
        Assert.DoesNotContain("Second lab", site.Html);
        Assert.DoesNotContain("Second lab", Module("3001", null, "P", "lnkbtnSubject", 0).Html);
    }

    [Fact]
    public void HeadApprovesAFacultyDateWhichIsThenDisabled()
    {
        var site = Module("2001", "3002", "T", "lnkbtnSubject", 0);
        // When 2001 views 3002's plan, none of the owner's lock, assignment, edit or footer
        // controls render.
        Assert.Empty(site.Targets("lnkLock"));
        Assert.Empty(site.Targets("lnkAssiTuto"));
        Assert.Empty(site.Targets("btnEditTopicPlan"));
        Assert.DoesNotContain("txtPlanDateF", site.Html);
        site.Post(new() { [site.Name("txtVerifyRemarks")] = "Head's check", ["__EVENTTARGET"] = site.Targets("btnApprovePlan")[0] });
        Assert.Empty(site.Targets("btnApprovePlan"));
        // Clicking the topic link twice closes the topic and opens it again, so the grid rebinds
        // from stored data before the approval is checked.
        site.Click("lnkModuleTopic");
        site.Click("lnkModuleTopic");
        Assert.Contains("Approved", site.Html);
        Assert.Contains("Head's check", site.Html);
        Assert.Contains("disabled", site.Tag("txtVerifyRemarks"));
    }

    [Fact]
    public void OwnerCannotEditOrDeleteAVerifiedDate()
    {
        var site = Module("3001", null, "T", "lnkbtnSubject", 0);
        Assert.Contains("Verified plan", site.Html);
        // On a page that shows a verified row, exactly one edit target and one delete target
        // remain.
        Assert.Single(site.Targets("btnEditTopicPlan"));
        Assert.Single(site.Targets("btnDeleteTopicPlan"));
        Assert.NotEmpty(site.Targets("lnkLock"));
    }

    [Fact]
    public void LockingASubjectDisablesItsTopicDatesAndUnlockingOpensThemAgain()
    {
        var site = Viewing("4001");
        // lnkLock toggles. The icon switches between locked and unlocked, and a fresh Module
        // session finds the footer's date box disabled or enabled to match.
        site.Click("lnkLock");
        Assert.Contains("LockNO.png", site.Tag("imgdivLock"));
        site = Module("4001", null, "T", "lnkbtnSubject", 0);
        Assert.Contains("disabled", site.Tag("txtPlanDateF"));
        site.Click("lnkLock");
        Assert.Contains("unLockN.png", site.Tag("imgdivLock"));
        site = Module("4001", null, "T", "lnkbtnSubject", 0);
        Assert.DoesNotContain("disabled", site.Tag("txtPlanDateF"));
    }
}
