/*
 * Checks the sign-in redirect and the filter bar above the subject list: which panels each
 * signed-in code sees, how the department drop-down reloads the employees, and which subjects View
 * lists for the chosen year, semester and employee.
 */
using Xunit;
using static Site;

public class FilterBarTests
{
    [Fact]
    public void VisitorWithoutEmpCodeIsSentToSignInAndAnEmptyCodeStaysThere()
    {
        var site = new Site();
        site.Get("Default.aspx");
        Assert.EndsWith("/SYVINORHome.aspx", site.Location.AbsolutePath);
        // A blank code must keep the browser on the sign-in page with a message instead of
        // redirecting.
        site.Submit("SYVINORHome.aspx", new() { ["txtEmpCode"] = " ", ["btnSignIn"] = "Sign in" });
        Assert.EndsWith("/SYVINORHome.aspx", site.Location.AbsolutePath);
        Assert.Contains("Enter your employee code.", site.Html);
    }

    [Fact]
    public void DeanSeesDepartmentsWithSelectAllAndChangingDepartmentReloadsEmployees()
    {
        var site = SignIn("1001");
        Assert.Contains("display:block", site.Tag("dvDepartment"));
        Assert.Contains(">Select All</option>", site.Html);
        Assert.Contains("Meera Joshi", site.Html);
        // An autopostback drop-down posts with itself as the event target and its new value, and
        // no button is named.
        site.Post(new() { ["__EVENTTARGET"] = Uc + "drpDepartment", [Uc + "drpDepartment"] = "20" });
        Assert.Contains("Kiran Patel", site.Html);
        Assert.DoesNotContain("Meera Joshi", site.Html);
    }

    [Fact]
    public void FacultyMemberHasDepartmentEmployeeAndSummaryReportHidden()
    {
        var site = SignIn("3001");
        Assert.Contains("display:none", site.Tag("dvDepartment"));
        Assert.Contains("display:none", site.Tag("dvEmployee"));
        // Tag returns an empty string when no element with that id renders, so this asserts that
        // the button is absent, not merely hidden.
        Assert.Equal("", site.Tag("btnViewReport"));
    }

    [Fact]
    public void ViewListsSubjectsOfTheChosenEmployeeYearLectureTypeAndSemester()
    {
        var site = Viewing("2001", "3001");
        Assert.Contains("Data Structures", site.Html);
        Assert.DoesNotContain("Operating Systems", site.Html);
        // Posting year 2025 and semester value 0 replaces the listed subject. The last line checks
        // that employee 3002's view lists it as well.
        site.Post(new() { [Uc + "drpAcedmicYear"] = "2025", [Uc + "drpSemester"] = "0", [Uc + "btnView"] = "View" });
        Assert.Contains("Operating Systems", site.Html);
        Assert.DoesNotContain("Data Structures", site.Html);
        Assert.Contains("Operating Systems", Viewing("2001", "3002").Html);
    }

    [Fact]
    public void MyParaViewsTheSubjectsAtOnce()
    {
        var site = SignIn("3001");
        Assert.DoesNotContain("Data Structures", site.Html);
        // The MyPara query string lists the subjects on a plain GET, without View being pressed.
        Assert.Contains("Data Structures", site.Get("Default.aspx?MyPara=1"));
    }
}
