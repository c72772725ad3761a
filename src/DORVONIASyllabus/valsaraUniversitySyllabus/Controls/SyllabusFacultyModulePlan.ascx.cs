/*
 * Lets a signed-in employee browse an employee's subjects (deans first pick a department and
 * employee) and drill down from subject to syllabus module, topic and planned teaching dates,
 * where dates are added, edited, approved or soft-deleted. Nested GridViews pass context downward
 * through ';'-joined command arguments, labels found by climbing Parent chains, footer hidden
 * fields and Session keys, so the handlers depend on how the controls are nested and on bind
 * order. Modal popups hold a per-module question bank with file uploads, an assignment iframe,
 * remote server reports and a document browser, each filled by the row or button that opens it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.Reporting.WebForms;

public partial class Controls_SyllabusFacultyModulePlan : System.Web.UI.UserControl
{
    #region Global Variable

    /// <summary>
    /// Supplies UserRights, the single check in BindCombo that decides whether the user gets the
    /// dean view with the department filter and the summary report button.
    /// </summary>
    Commom objComm = new Commom();

    /// <summary>
    /// Connection for every SqlHelper call here except the two chapter-wise document queries in
    /// dlDocumentTypeDetailsEmp_ItemCommand, which use MELSARIXCampusCon.
    /// </summary>
    SqlConnection conCampus = new SqlConnection(ConfigurationManager.ConnectionStrings["MELSARIXCampusConnectionString"].ToString());

    /// <summary>
    /// Read from the 'conCampus' key, while the field named conCampus reads a different key; it is
    /// used only by the procGetChapterWiseDocumentsFile calls.
    /// </summary>
    SqlConnection MELSARIXCampusCon = new SqlConnection(ConfigurationManager.ConnectionStrings["conCampus"].ToString());
    /// <summary>
    /// Wraps the document searches, mark-as-read and delete actions used by the Document region.
    /// </summary>
    StudentDocument objStudentDocument = new StudentDocument();
    /// <summary>
    /// Set by BindCombo from the size of the employee list: true when more than one employee comes
    /// back. Being an instance field, it holds only for the request that ran BindCombo.
    /// </summary>
    public bool IsHod;
    /// <summary>
    /// These three flags are static, so one value is shared by all users and requests in the
    /// application domain rather than held per page.
    /// </summary>
    public static bool TPlanLoad;
    public static bool LPlanLoad;
    public static bool StudentListLoad;
    /// <summary>
    /// Folder where btnSavePEOSub_Click writes uploaded question and answer files. It is read when
    /// the control is constructed, so a missing key makes ToString throw at that point.
    /// </summary>
    string SyllabusQuestionBankFile = ConfigurationManager.AppSettings["SyllabusQuestionBankFile"].ToString();

    #endregion Global Variable

    #region Common function

    /// <summary>
    /// Without an EmpCode in session the user is sent home; Response.Redirect(url) ends the
    /// request, so the rest does not run for them. On the first load only, the filters are filled,
    /// and when the MyPara query parameter exists the subject grid is shown at once by calling
    /// btnView_Click with null arguments, which it ignores.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["EmpCode"] == null)
        {
            Response.Redirect("~/SYVINORHome.aspx");
        }
        if (!IsPostBack)
        {
            BindCombo();
            if (Request.QueryString["MyPara"] != null)
            {
                btnView_Click(null, null);
            }
        }
    }

    #endregion Common function

    #region Bind And Fill Function

    public void BindCombo()
    {
        bool IsDean = false;

        // Rights check with fixed arguments; passing it marks the user as a dean.
        if (objComm.UserRights(35, 2, Session["EmpCode"].ToString()))
        {
            IsDean = true;
        }

        if (IsDean)
        {
            DataTable dt = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "MELSARIXCampus..procGetDepartmentList").Tables[0];

            // A placeholder row is inserted at position 0 so the list starts with 'Select All'
            // carrying the value -1. DR[0] and DR[1] assume the procedure returns the code and the
            // name as its first two columns, matching DeptCode and DeptName bound below.
            DataRow DR = dt.NewRow();

            DR[0] = "-1";

            DR[1] = "Select All";

            dt.Rows.InsertAt(DR, 0);
            drpDepartment.DataValueField = "DeptCode";
            drpDepartment.DataTextField = "DeptName";
            drpDepartment.DataSource = dt;
            drpDepartment.DataBind();

            dvDepartment.Style.Add("display", "block");

            btnViewReport.Visible = true;
        }
        else
        {
            // Non-deans get no department list: its block is hidden with CSS and the report button
            // is removed.
            drpDepartment.DataSource = null;
            dvDepartment.Style.Add("display", "none");

            btnViewReport.Visible = false;
        }


        // Text and value are the same column, so the value BindSubject sends as @AcademicYear is
        // the year label itself.
        DataTable dtAcedmic = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetAcedmicYearForSubjectScheulePlan").Tables[0];
        drpAcedmicYear.DataSource = dtAcedmic.DefaultView;
        drpAcedmicYear.DataTextField = "AcademicYear";
        drpAcedmicYear.DataValueField = "AcademicYear";
        drpAcedmicYear.DataBind();

        // @IsDean goes as 1 or 0, and the procedure decides which employees come back for this
        // user.
        SqlParameter[] aparam = new SqlParameter[2];
        aparam[0] = new SqlParameter("@EmpCode", Session["EmpCode"].ToString());
        aparam[1] = new SqlParameter("@IsDean", ((IsDean) ? 1 : 0));

        drpEmployee.DataValueField = "EmpCode";
        drpEmployee.DataTextField = "EmpName";
        DataTable dtEmp = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "MELSARIXCampus..procGetEmpcodeForSyllabusPlan", aparam).Tables[0];
        drpEmployee.DataSource = dtEmp;
        drpEmployee.DataBind();
        // The first employee is preselected, so btnView_Click shows a subject list even when the
        // user never touches the picker.
        drpEmployee.SelectedIndex = 0;

        // A single returned employee means the user sees only that one, so the picker is hidden.
        // More rows mean the user can view others, and IsHod is set.
        if (dtEmp.Rows.Count == 1)
        {
            dvEmployee.Style.Add("display", "none");
            IsHod = false;
        }
        else
        {
            IsHod = true;
            dvEmployee.Style.Add("display", "block");
        }
    }

    protected void drpDepartment_SelectedIndexChanged(object sender, EventArgs e)
    {
        SqlParameter[] aparam = new SqlParameter[3];
        aparam[0] = new SqlParameter("@EmpCode", Session["EmpCode"].ToString());
        aparam[1] = new SqlParameter("@IsDean", "1");
        aparam[2] = new SqlParameter("@DeptCode", drpDepartment.SelectedValue.ToString());

        drpEmployee.DataValueField = "EmpCode";
        drpEmployee.DataTextField = "EmpName";
        DataTable dtEmp = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "MELSARIXCampus..procGetEmpcodeForSyllabusPlan", aparam).Tables[0];
        drpEmployee.DataSource = dtEmp;
        drpEmployee.DataBind();

        if (dtEmp.Rows.Count > 0)
        {
            drpEmployee.SelectedIndex = 0;
        }

        updForList.Update();
    }

    #endregion Bind And Fill Function

    #region Main Page Function

    /// <summary>
    /// Shows the subjects for the employee chosen in the picker. Page_Load also calls it with null
    /// arguments.
    /// </summary>
    protected void btnView_Click(object sender, EventArgs e)
    {
        BindSubject(drpEmployee.SelectedValue.ToString().Trim());
    }

    /// <summary>
    /// Opens the department-wide module/topic summary as a remote server report in a modal. The
    /// viewer takes its server address, credentials and report folder from app settings on every
    /// call, and the export list is filtered once the path is set.
    /// </summary>
    protected void btnViewReport_Click(object sender, EventArgs e)
    {
        rptSyllabusSummary.ServerReport.ReportServerUrl = new Uri(ConfigurationManager.AppSettings["ReportServerAddress"].ToString());

        rptSyllabusSummary.ServerReport.ReportServerCredentials = new CustomReportCredentials(ConfigurationManager.AppSettings["ReportServerUserName"].ToString(), ConfigurationManager.AppSettings["ReportServerPassword"].ToString(), "");

        string RptName = ConfigurationManager.AppSettings["MELSARIXCampusReports"].ToString() + "SyllabusModuleTopicSummary";

        rptSyllabusSummary.ProcessingMode = ProcessingMode.Remote;
        rptSyllabusSummary.Width = 800;
        rptSyllabusSummary.Height = 500;

        rptSyllabusSummary.ServerReport.ReportPath = RptName;

        DisableUnwantedExportFormatsReport();

        // The startup script key is a new Guid, so each call registers a fresh script instead of
        // being dropped as a duplicate. UpPopSummaryReport.Update pushes the modal's contents in a
        // partial postback.
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldivSyllaBusSummaryReport').modal('show');", true);
        UpPopSummaryReport.Update();
    }

    private void BindSubject(string Empcode)
    {
        try
        {
            SqlParameter[] aparam = new SqlParameter[4];
            aparam[0] = new SqlParameter("@EmpCode", Empcode);
            aparam[1] = new SqlParameter("@LecType", drpLecType.SelectedValue.ToString().ToUpper().Trim());
            aparam[2] = new SqlParameter("@AcademicYear", drpAcedmicYear.SelectedValue.ToString().ToUpper().Trim());
            aparam[3] = new SqlParameter("@IsActive", drpSemester.SelectedValue.ToString().ToUpper().Trim());

            DataTable dtSubject = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetEmpWiseSubjectForSyllabusPlan", aparam).Tables[0];

            grdSubjectSyllabusPlan.DataSource = dtSubject;
            grdSubjectSyllabusPlan.DataBind();
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Disables the lock and assignment/tutorial links on subjects owned by another employee. The
    /// owner is read from column 2 of the DataTable held in DataSource, which is set only while
    /// BindSubject binds, and the grid row index is assumed to match the table row. On any failure
    /// the catch leaves the links enabled.
    /// </summary>
    protected void grdSubjectSyllabusPlan_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridView gvsndr = sender as GridView;

                DataTable dtPara = (gvsndr.DataSource) as DataTable;

                string SubjectEmpCode = dtPara.Rows[e.Row.RowIndex][2].ToString();

                // Trimmed string comparison against the signed-in employee code; rows that match
                // keep both links usable.
                if (SubjectEmpCode.Trim() != Session["EmpCode"].ToString().Trim())
                {
                    LinkButton lnkLock = (LinkButton)e.Row.FindControl("lnkLock");
                    lnkLock.Enabled = false;

                    LinkButton lnkAssiTuto = (LinkButton)e.Row.FindControl("lnkAssiTuto");
                    lnkAssiTuto.Enabled = false;
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Handles four subject-row commands. Each takes a CommandArgument of eight fields joined by
    /// ';' in this order: stream, subject, semester, lecture type, class, academic year, employee,
    /// then a syllabus or lock id. Whatever builds the argument must keep that order. Only
    /// GETMODULE is matched case-insensitively; the other names must match exactly. Any exception
    /// is swallowed.
    /// </summary>
    protected void grdSubjectSyllabusPlan_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName.ToString().ToUpper() == "GETMODULE")
            {
                // The LinkButton sits in a cell whose parent is the GridViewRow, so two Parent
                // steps reach the row that holds the nested module grid and its arrow image.
                GridView grdSyllabusModule = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("grdSyllabusModule") as GridView;
                Image imgdiv = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("imgdiv") as Image;

                // A visible module grid is collapsed without a query. A hidden one is shown and
                // reloaded from the database on every expand.
                if (grdSyllabusModule.Visible == true)
                {
                    grdSyllabusModule.Visible = false;
                    imgdiv.ImageUrl = "~/Images/down-arrow.png";
                }
                else
                {
                    grdSyllabusModule.Visible = true;

                    string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                    string StreamId = commandArgs[0].ToString();
                    string SubjectId = commandArgs[1].ToString();
                    string SemesterId = commandArgs[2].ToString();
                    string LecType = commandArgs[3].ToString();
                    string ClassId = commandArgs[4].ToString();
                    string AcademicYear = commandArgs[5].ToString();
                    string EmpCode = commandArgs[6].ToString();
                    string SyllabusId = commandArgs[7].ToString();
                    imgdiv.ImageUrl = "~/Images/up-arrow.png";

                    SqlParameter[] aparam = new SqlParameter[8];
                    aparam[0] = new SqlParameter("@StreamId", StreamId);
                    aparam[1] = new SqlParameter("@SubjectId", SubjectId);
                    aparam[2] = new SqlParameter("@SemesterId", SemesterId);
                    aparam[3] = new SqlParameter("@TypeOfLecture", LecType);
                    aparam[4] = new SqlParameter("@ClassId", ClassId);
                    aparam[5] = new SqlParameter("@EmpCode", EmpCode);
                    aparam[6] = new SqlParameter("@AcedmicYear", AcademicYear);
                    // @IsNew is always sent as '1' from this control.
                    aparam[7] = new SqlParameter("@IsNew", "1");

                    DataTable dtPara = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetSyllabusModule", aparam).Tables[0];

                    grdSyllabusModule.DataSource = dtPara;
                    grdSyllabusModule.DataBind();
                }
            }
            else if (e.CommandName == "ViewAcademicFile")
            {
                LinkButton lnkSubjectField = (LinkButton)(e.CommandSource as ImageButton).Parent.Parent.FindControl("lnkbtnSubject");
                Label lblStreamName = (Label)(e.CommandSource as ImageButton).Parent.Parent.FindControl("lblStreamNameField");

                string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                string StreamId = commandArgs[0].ToString();
                string SubjectId = commandArgs[1].ToString();
                string SemesterId = commandArgs[2].ToString();
                string LecType = commandArgs[3].ToString();
                string ClassId = commandArgs[4].ToString();
                string AcademicYear = commandArgs[5].ToString();
                string EmpCode = commandArgs[6].ToString();
                string SyllabusId = commandArgs[7].ToString();

                // These hidden fields remember the chosen subject across postbacks. The evaluation
                // report, the paper links, the NBA report buttons, the document list and
                // btnFile_Click all read them later, so they must be set before the calls below.
                hfSubjectIdAtt.Value = SubjectId;
                hfStreamIdAtt.Value = StreamId;
                hfClassIdAtt.Value = ClassId;
                hfSemIdAtt.Value = SemesterId;
                hfAcademicYearAtt.Value = AcademicYear;
                hfEmpCode.Value = EmpCode;
                hfSyllabusId.Value = SyllabusId;

                // The exam types for the evaluation report come from a text command with the fixed
                // argument 1.
                DataTable dt = SqlHelper.ExecuteDataset(conCampus, CommandType.Text, "exec procGetComboFORCourseFile 1").Tables[0];
                drpExamTypeEval.DataSource = dt;
                drpExamTypeEval.DataTextField = "ExamType";
                drpExamTypeEval.DataValueField = "ExamTypeID";
                drpExamTypeEval.DataBind();

                // Both paper links start hidden. btnViewMIDExamEvalution_Click runs straight away
                // for the first exam type and shows them again only when GetQuestionAnswerSheet
                // finds a paper row.
                hlAnswerPaper.Visible = false;
                hlQuestionPaper.Visible = false;
                btnViewMIDExamEvalution_Click(null, null);

                #region TabModule

                try
                {
                    // The lecture type text is copied into spnLectureType, which the document
                    // queries read later, and the subject id goes to ViewState for the document
                    // handlers. Convert.ToInt32 needs a numeric subject id; otherwise the catch
                    // skips the document tab but the popup still opens.
                    spnLectureType.InnerText = drpLecType.Text;
                    this.ViewState["SelectedSubjectId"] = SubjectId;
                    GetDocumentTypeNameEmp(Convert.ToInt32(hfSubjectIdAtt.Value), spnLectureType.InnerText);
                    dlDocumentTypeDetailsEmp.Visible = true;
                }
                catch (Exception EX) { }



                #endregion TabModule

                // Opens the academic file modal after all of its parts have been filled.
                PopUpShowHide("BLOCK");
            }
            else if (e.CommandName == "LockUnlockSubject")
            {
                GridView grdSyllabusModule = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("grdSyllabusModule") as GridView;
                Image imgdivLock = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("imgdivLock") as Image;

                // Here the eighth field is the current lock id, which the procedure receives as
                // @LockId.
                string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                string StreamId = commandArgs[0].ToString();
                string SubjectId = commandArgs[1].ToString();
                string SemesterId = commandArgs[2].ToString();
                string LecType = commandArgs[3].ToString();
                string ClassId = commandArgs[4].ToString();
                string AcademicYear = commandArgs[5].ToString();
                string EmpCode = commandArgs[6].ToString();
                string Lockid = commandArgs[7].ToString();

                // SaveLockUnlock returns the procedure's status as text, or an empty string on any
                // error. Empty leaves the icon as it was, '1' shows the locked image and any other
                // value shows the unlocked one.
                string LockIdLast = SaveLockUnlock(EmpCode, StreamId, SemesterId, ClassId, AcademicYear, SubjectId, LecType, Lockid).ToString().Trim();
                if (LockIdLast != "")
                {
                    if (LockIdLast == "1")
                    {
                        imgdivLock.ImageUrl = "~/Images/LockNO.png";
                    }
                    else
                    {
                        imgdivLock.ImageUrl = "~/Images/unLockN.png";
                    }
                }
            }
            else if (e.CommandName == "AssignTutoEnter")
            {
                // The raw argument is kept in lblPara so that
                // rdoAssimentMarks_SelectedIndexChanged can copy it to session. The radio is
                // forced to 'A' and its handler is called directly, so the popup always opens on
                // the assignment page.
                lblPara.Text = e.CommandArgument.ToString();
                rdoAssimentMarks.SelectedValue = "A";
                rdoAssimentMarks_SelectedIndexChanged(null, null);
                ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldvAssTutPopup').modal('show');", true);
                uppnlAssTutMarks.Update();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Puts the lblPara argument into Session["AssimentPara"] before choosing which page the iframe
    /// loads: 'A' gives Assignment2.aspx and any other value gives AssignmentMarks2.aspx, both
    /// addressed one folder up with '../'. Setting the session first makes the value available to
    /// requests in the same session, including the iframe's.
    /// </summary>
    protected void rdoAssimentMarks_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            Session["AssimentPara"] = lblPara.Text;

            if (rdoAssimentMarks.SelectedValue == "A")
            {
                ifrmAssignment.Attributes.Add("src", "../Assignment2.aspx");
            }
            else
            {
                ifrmAssignment.Attributes.Add("src", "../AssignmentMarks2.aspx");
            }
        }
        catch (Exception EX)
        {
        }
    }

    /// <summary>
    /// Only hides the modal on the client; no server state is cleared.
    /// </summary>
    protected void lnlSyllAssTutClose_Click(object sender, EventArgs e)
    {
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldvAssTutPopup').modal('hide');", true);
    }

    /// <summary>
    /// Passes the subject context and the current LockId to the lock procedure and returns its
    /// scalar as text. A failed call, or a null scalar whose ToString throws, is caught and turned
    /// into an empty string, which the caller treats as no change.
    /// </summary>
    public string SaveLockUnlock(string EmpCode, string StreamId, string SemesterId, string ClassId, string AcademicYear, string SubjectId, string LecType, string LockId)
    {
        try
        {
            SqlParameter[] aparam = new SqlParameter[8];
            aparam[0] = new SqlParameter("@EmpCode", EmpCode);
            aparam[1] = new SqlParameter("@StreamId", StreamId);
            aparam[2] = new SqlParameter("@SemesterId", SemesterId);
            aparam[3] = new SqlParameter("@ClassId", ClassId);
            aparam[4] = new SqlParameter("@AcademicYear", AcademicYear);
            aparam[5] = new SqlParameter("@SubjectId", SubjectId);
            aparam[6] = new SqlParameter("@LecType", LecType);
            aparam[7] = new SqlParameter("@LockId", LockId.ToString());
            string LockStatus = SqlHelper.ExecuteScalar(conCampus, CommandType.StoredProcedure, "procInsertUpdateStreamSemesterSubjectEmpWiseSyllabusLock", aparam).ToString();
            return LockStatus;
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// Handles the module rows' commands. Unlike subject rows, the argument here starts with the
    /// module id: module, stream, employee, class, academic year, semester, subject, lecture type.
    /// Both command names are compared upper-cased, so their case where they are declared does not
    /// matter.
    /// </summary>
    protected void grdSyllabusModule_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            if (e.CommandName.ToString().ToUpper() == "GetTopicName".ToUpper().Trim())
            {
                GridView grdSyllabusTopic = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("grdSyllabusTopic") as GridView;
                Image imgdiv = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("imgInternal") as Image;

                // Same toggle as the module grid: collapsing costs nothing, and expanding queries
                // the module's topics again.
                if (grdSyllabusTopic.Visible == true)
                {
                    grdSyllabusTopic.Visible = false;
                    imgdiv.ImageUrl = "~/Images/down-arrow.png";
                }
                else
                {
                    grdSyllabusTopic.Visible = true;

                    string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                    string ModuleId = commandArgs[0].ToString().Trim();
                    string StreamId = commandArgs[1].ToString();
                    string EmpCode = commandArgs[2].ToString();
                    string ClassId = commandArgs[3].ToString();
                    string AcademicYear = commandArgs[4].ToString();
                    string SemesterId = commandArgs[5].ToString();
                    string SubjectId = commandArgs[6].ToString();
                    string LecType = commandArgs[7].ToString();
                    imgdiv.ImageUrl = "~/Images/up-arrow.png";

                    SqlParameter[] aparam = new SqlParameter[9];
                    aparam[0] = new SqlParameter("@EmpCode", EmpCode);
                    aparam[1] = new SqlParameter("@SyllabusModuleId", ModuleId);
                    aparam[2] = new SqlParameter("@StreamId", StreamId);
                    aparam[3] = new SqlParameter("@ClassID", ClassId);
                    aparam[4] = new SqlParameter("@AcademicYear", AcademicYear);
                    aparam[5] = new SqlParameter("@SemesterId", SemesterId);
                    aparam[6] = new SqlParameter("@SubjectId", SubjectId);
                    aparam[7] = new SqlParameter("@TypeOfLecture", LecType);
                    aparam[8] = new SqlParameter("@IsNew", "1");

                    DataTable dtPara = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetEmpWiseTopic", aparam).Tables[0];

                    grdSyllabusTopic.DataSource = dtPara;
                    grdSyllabusTopic.DataBind();
                }
            }
            else if (e.CommandName.ToString().ToUpper() == "GetQueBank".ToUpper().Trim())
            {
                // Clearing first resets the question id to '0' and drops any uploads pending in
                // session, so a save made after opening counts as a new question.
                ClearControlQueBank();
                GridView grdSyllabusTopic = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("grdSyllabusTopic") as GridView;
                Label lblModuleNameDisp = ((e.CommandSource as LinkButton).Parent.Parent as GridViewRow).FindControl("lblModuleNameDisp") as Label;

                lblQue.Text = lblModuleNameDisp.Text;
                string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                string ModuleId = commandArgs[0].ToString().Trim();
                string StreamId = commandArgs[1].ToString();
                string EmpCode = commandArgs[2].ToString();
                string ClassId = commandArgs[3].ToString();
                string AcademicYear = commandArgs[4].ToString();
                string SemesterId = commandArgs[5].ToString();
                string SubjectId = commandArgs[6].ToString();
                string LecType = commandArgs[7].ToString();
                // These hidden fields are the only context SaveMeQue and getCommonDTForQueAns use,
                // so they must be filled before FillGridQueBank and the question type query just
                // below.
                hfModuleIdQue.Value = ModuleId;
                hfAcademicYearQue.Value = AcademicYear;
                hfStreamIdQue.Value = StreamId;
                hfEmpCodeQue.Value = EmpCode;
                hfClassIdQue.Value = ClassId;
                hfSemesterIdQue.Value = SemesterId;
                hfSubjectIdQue.Value = SubjectId;
                hfSubjectChapterQuestionAnswerIdQue.Value = "0";


                FillGridQueBank();
                // QueryType 3 returns the question types with their planned counts. The same query
                // feeds both this drop-down and grdQuestionPlannedCnt, and its result must include
                // TypeName and SubjectChapterQuestionTypeId.
                DataTable dt = getCommonDTForQueAns("3", "0");
                drpQuestionType.DataTextField = "TypeName";
                drpQuestionType.DataValueField = "SubjectChapterQuestionTypeId";
                drpQuestionType.DataSource = dt;
                drpQuestionType.DataBind();
                BindPopup("block");
            }
        }
        catch
        {
        }
    }

    #endregion Main Page Function

    #region QueBank

    /// <summary>
    /// Stores the upload control itself, not a file name, in session under FLNAMEQue;
    /// GetBufferByteForFile later reads the posted file and its bytes from it. The key must match
    /// the string btnSavePEOSub_Click passes.
    /// </summary>
    protected void flu1Que_UploadedComplete(object sender, AjaxControlToolkit.AsyncFileUploadEventArgs e)
    {
        Session["FLNAMEQue"] = flu1Que;
    }

    /// <summary>
    /// Same as the question upload, but under FLNAMEAns, which supplies the answer file.
    /// </summary>
    protected void flu1Ans_UploadedComplete(object sender, AjaxControlToolkit.AsyncFileUploadEventArgs e)
    {
        Session["FLNAMEAns"] = flu1Ans;
    }

    /// <summary>
    /// Resets the edit form to a new-question state. Id '0' makes the next save an insert, the
    /// download links are hidden, and both session uploads are discarded so an earlier file is not
    /// saved with the next question.
    /// </summary>
    public void ClearControlQueBank()
    {
       
        hfSubjectChapterQuestionAnswerIdQue.Value = "0";
        txtQuestionTitle.Text = "";
        txtQueDescription.Text = "";
        txtAnswerDesc.Text = "";


        lnkDownloadQue.NavigateUrl = "";
        lnkDownloadQue.Visible = false;

        lnkDownloadAns.NavigateUrl = "";
        lnkDownloadAns.Visible = false;

        Session["FLNAMEQue"] = null;
        Session["FLNAMEAns"] = null;

        upnlFeesData.Update();
    }

    /// <summary>
    /// Reloads the saved questions (QueryType 1) and the planned counts per type (QueryType 3) for
    /// the module held in the hidden fields, then refreshes the popup panel.
    /// </summary>
    public void FillGridQueBank()
    {
        DataTable dtBank = getCommonDTForQueAns("1", "0");
        grdPnlQueBank.DataSource = dtBank;
        grdPnlQueBank.DataBind();

        DataTable dtGive = getCommonDTForQueAns("3", "0");
        grdQuestionPlannedCnt.DataSource = dtGive;
        grdQuestionPlannedCnt.DataBind();
       

        upnlFeesData.Update();
    }

    /// <summary>
    /// Loads one saved question into the form for editing. It clears first, then QueryType 2
    /// fetches the row by the link's CommandArgument. Putting that row's id in the hidden field
    /// makes the next save an update. The download links appear only for stored file paths that are
    /// not blank, and any error is swallowed.
    /// </summary>
    protected void LnkSubjectChapterQuestionAnswerId_Click(object sender, EventArgs e)
    {
        try
        {
            ClearControlQueBank();
            LinkButton lnkbtnresult = sender as LinkButton;
            string QuestionAnswerId = lnkbtnresult.CommandArgument;
            DataTable dt = getCommonDTForQueAns("2", QuestionAnswerId);

            if (dt.Rows.Count > 0)
            {
                hfSubjectChapterQuestionAnswerIdQue.Value = dt.Rows[0]["SubjectChapterQuestionAnswerId"].ToString();
                
                drpQuestionType.SelectedValue = dt.Rows[0]["SubjectChapterQuestionTypeId"].ToString().Trim();
                txtQuestionTitle.Text = dt.Rows[0]["QuestionTitle"].ToString().Trim();
                txtQueDescription.Text = dt.Rows[0]["QuestionDescription"].ToString().Trim();

                if (dt.Rows[0]["QueFileNameWithPath"].ToString().Trim() != "")
                {
                    lnkDownloadQue.Visible = true;
                    lnkDownloadQue.NavigateUrl = dt.Rows[0]["QueFileNameWithPath"].ToString().Trim();
                }
                if (dt.Rows[0]["AnsFileNameWithPath"].ToString().Trim() != "")
                {
                    lnkDownloadAns.Visible = true;
                    lnkDownloadAns.NavigateUrl = dt.Rows[0]["AnsFileNameWithPath"].ToString().Trim();
                }
                txtAnswerDesc.Text = dt.Rows[0]["AnswerDescription"].ToString().Trim();

                upnlFeesData.Update();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Deletes by putting the id into the hidden field and calling SaveMeQue with QueryType 3 and
    /// empty file values. A positive return counts as success, after which the form is cleared and
    /// the lists are reloaded.
    /// </summary>
    protected void LnkSubjectChapterQuestionAnswerIdDele_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton lnkbtnDelete = sender as LinkButton;
            string QuestionAnswerId = lnkbtnDelete.CommandArgument;
            hfSubjectChapterQuestionAnswerIdQue.Value = QuestionAnswerId;
            int check = SaveMeQue("3", "", "", "", "");
            if (check > 0)
            {
                MessageShow("Record Deleted Successfully.");
                ClearControlQueBank();
                FillGridQueBank();
            }
            else
            {
                MessageShow("Record Not Deleted !!! Error !!!");
            }
        }
        catch
        {
            MessageShow("Record Not Deleted !!! Error !!!");
        }
    }

    /// <summary>
    /// Saves the question form. Both uploads are optional: GetBufferByteForFile returns null with
    /// IsValid 1 when nothing was uploaded, so only a disallowed extension or a read error stops
    /// the save. Files are written to SyllabusQuestionBankFile before the database call, so a save
    /// that fails afterwards can leave them on disk.
    /// </summary>
    protected void btnSavePEOSub_Click(object sender, EventArgs e)
    {
        try
        {
            string FileNameF = "";
            string FileExtentionF = "";
            string FileNameAns = "";
            string FileExtentionAns = "";


            int IsValid = 0;
            // IsValid is reused for both files, and each file is checked right after its own call.
            Byte[] buffData = GetBufferByteForFile("FLNAMEQue", out IsValid, out FileNameF, out FileExtentionF);

            if (IsValid == 0)
            {
                MessageShow("Please Valid File For Question.");
                return;
            }

            Byte[] buffDataAns = GetBufferByteForFile("FLNAMEAns", out IsValid, out FileNameAns, out FileExtentionAns);

            if (IsValid == 0)
            {
                MessageShow("Please Valid File For Answer.");
                return;
            }

            if (buffData != null)
            {
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(SyllabusQuestionBankFile, FileNameF), buffData);                
            }

            if (buffDataAns != null)
            {
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(SyllabusQuestionBankFile, FileNameAns), buffDataAns);
            }

            // A hidden id of '0' means a new question (QueryType 1); any other id is updated
            // (QueryType 2).
            string QueryType = "2";
            if (hfSubjectChapterQuestionAnswerIdQue.Value.ToString().Trim() == "0")
            {
                QueryType = "1";
            }

            int check = SaveMeQue(QueryType, FileNameF, FileExtentionF, FileNameAns, FileExtentionAns);

            // The procedure returns -2 when the question type already has its maximum and a
            // positive value when saved. A 0 also comes back from SaveMeQue's catch.
            if (check == -2)
            {
                MessageShow("Maximum Question Already Enter For this Question Type.");
                return;
            }
            else if (check > 0)
            {
                MessageShow("Record Saved Successfully.");
                ClearControlQueBank();
                FillGridQueBank();
            }
            else
            {
                MessageShow("Record Not Saved !!! Error !!!");
            }
        }
        catch (Exception ex)
        {
            MessageShow("Record Not Saved !!! Error !!!");
        }

        // Runs after success and after handled failures, but not after the early returns. It
        // restores the button's text and enabled state and refreshes the panel.
        btnSavePEOSub.Text = "Save";
        btnSavePEOSub.Enabled = true;

        upnlFeesData.Update();
    }

    /// <summary>
    /// Sends the whole question form, plus the module context from the hidden fields, to one
    /// procedure whose QueryType picks insert (1), update (2) or delete (3). A null scalar converts
    /// to 0 and any exception also yields 0, which callers report as failure.
    /// </summary>
    public int SaveMeQue(string QueryType, string QuestionFile, string QuestionFileExt, string AnswerFile, string AnswerFileExt)
    {
        try
        {
            SqlParameter[] param = new SqlParameter[17];

            param[0] = new SqlParameter("@QueryType", QueryType);

            param[1] = new SqlParameter("@ModuleId", hfModuleIdQue.Value.ToString().Trim());
            param[2] = new SqlParameter("@AcademicYear", hfAcademicYearQue.Value.ToString().Trim());
            param[3] = new SqlParameter("@StreamId", hfStreamIdQue.Value.ToString().Trim());
            param[4] = new SqlParameter("@SemesterId", hfSemesterIdQue.Value.ToString().Trim());
            param[5] = new SqlParameter("@ClassId", hfClassIdQue.Value.ToString().Trim());
            param[6] = new SqlParameter("@SubjectId", hfSubjectIdQue.Value.ToString().Trim());

            param[7] = new SqlParameter("@SubjectChapterQuestionTypeId", drpQuestionType.SelectedValue.ToString().Trim());
            param[8] = new SqlParameter("@QuestionTitle", txtQuestionTitle.Text.ToString().Trim());
            param[9] = new SqlParameter("@QuestionDescription", txtQueDescription.Text.ToString().Trim());
            param[10] = new SqlParameter("@QuestionFile", QuestionFile);
            param[11] = new SqlParameter("@QuestionFileExt", QuestionFileExt);
            param[12] = new SqlParameter("@AnswerDescription", txtAnswerDesc.Text.ToString().Trim());
            param[13] = new SqlParameter("@AnswerFile", AnswerFile);
            param[14] = new SqlParameter("@AnswerFileExt", AnswerFileExt);
            param[15] = new SqlParameter("@EmpCode", hfEmpCodeQue.Value.ToString().Trim());
            param[16] = new SqlParameter("@SubjectChapterQuestionAnswerId", hfSubjectChapterQuestionAnswerIdQue.Value.ToString().Trim());

            int data = Convert.ToInt32(SqlHelper.ExecuteScalar(conCampus, CommandType.StoredProcedure, "procInsUpSubjQuestionBankModuleWise", param));
            return data;
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Shows Msg as a browser alert and in lblPEOMsgSub. The script key 'alert' is fixed, so within
    /// one request only the first message is registered as a script, while the label keeps the last
    /// one. The string already carries its own script tags, hence false for addScriptTags.
    /// </summary>
    public void MessageShow(string Msg)
    {
        ScriptManager.RegisterClientScriptBlock(this,
            this.GetType(), "alert", string.Format("<script>alert('{0}');</script>", Msg), false);
        lblPEOMsgSub.Text = Msg;
    }

    /// <summary>
    /// Reads a pending upload stored in session under the given key and builds the name it is saved
    /// under: employee code, original name with spaces removed, a yyyyMMdd_HHmmss timestamp, the
    /// key minus 'FLNAME', then the extension. For key FLNAMEQue and a file 'unit one.pdf' this
    /// gives code + 'unitone' + timestamp + 'Que.pdf'. With no upload in session it returns null
    /// and IsValid stays 1.
    /// </summary>
    public byte[] GetBufferByteForFile(string FileName, out int IsValid, out string FileNameF, out string FileExtention)
    {
        Byte[] buffData = null;
        IsValid = 1;
        FileNameF = "";
        FileExtention = "";
        try
        {
            string strFile = "";
            string _Extension = "";
            AjaxControlToolkit.AsyncFileUpload uplQueAnsFile = (AjaxControlToolkit.AsyncFileUpload)Session[FileName];

            if (uplQueAnsFile != null)
            {
                _Extension = System.IO.Path.GetExtension(uplQueAnsFile.PostedFile.FileName);
                FileNameF = hfEmpCodeQue.Value.ToString() + System.IO.Path.GetFileNameWithoutExtension(uplQueAnsFile.PostedFile.FileName).Replace(" ", "") + DateTime.Now.ToString("yyyyMMdd_HHmmss") + FileName.Replace("FLNAME", "") + _Extension;
                FileExtention = _Extension;

                // Extensions are checked case-insensitively against pdf, jpg, jpeg and png. Any
                // other extension sets IsValid to 0 and drops the session entry, so the user must
                // upload again.
                switch (_Extension.ToLower())
                {
                    case ".pdf":
                        strFile = "pdf";
                        break;

                    case ".jpg":
                        strFile = "jpg";
                        break;
                    case ".jpeg":
                        strFile = "jpeg";
                        break;

                    case ".png":
                        strFile = "png";
                        break;

                    default:
                        IsValid = 0;
                        Session.Remove(FileName);
                        break;
                }

                // Bytes are read even for a rejected type, but the caller stops on IsValid 0
                // before writing them. FileExtention is then replaced by the form without a dot:
                // ".PDF" lowers to ".pdf" and becomes "pdf", and a rejected type leaves it empty.
                buffData = uplQueAnsFile.GetBytesFromStream(uplQueAnsFile.FileContent);

                FileExtention = strFile;
            }

            return buffData;
        }
        catch
        {
            // Any failure while reading the upload is reported as invalid, with no bytes.
            IsValid = 0;
            return null;
        }
    }

    /// <summary>
    /// Clears the message label and the form; the question lists stay as they are.
    /// </summary>
    protected void btnCancelPEOSub_Click(object sender, EventArgs e)
    {
        lblPEOMsgSub.Text = "";
        ClearControlQueBank();
    }

    protected void lnkCloseFeesSe_Click(object sender, EventArgs e)
    {
        BindPopup("none");
    }

    /// <summary>
    /// Shows or hides the question bank modal: 'none' in any case hides it, and any other text
    /// shows it. The Guid key keeps each call's script distinct.
    /// </summary>
    public void BindPopup(string txt)
    {
        string funTxt = "";
        if (txt.ToString().ToLower() == "NONE".ToLower().Trim())
        {
            funTxt = "hide";

        }
        else
        {
            funTxt = "show";
        }

        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldvPopupSerFeesData').modal('" + funTxt + "');", true);
        upnlFeesData.Update();
    }

    /// <summary>
    /// Single read path for the question bank: QueryType 1 lists the saved questions, 2 returns one
    /// by IDVal, and 3 returns the question types with planned counts. Every call is scoped by the
    /// module context in the hidden fields. On any error it returns null instead of throwing.
    /// </summary>
    public DataTable getCommonDTForQueAns(string QueryType, string IDVal)
    {
        try
        {
            SqlParameter[] aparam = new SqlParameter[9];
            aparam[0] = new SqlParameter("@QueryType", QueryType);
            aparam[1] = new SqlParameter("@ModuleId", hfModuleIdQue.Value.ToString().Trim());
            aparam[2] = new SqlParameter("@AcademicYear", hfAcademicYearQue.Value.ToString().Trim());
            aparam[3] = new SqlParameter("@StreamId", hfStreamIdQue.Value.ToString().Trim());
            aparam[4] = new SqlParameter("@SemesterId", hfSemesterIdQue.Value.ToString().Trim());
            aparam[5] = new SqlParameter("@ClassId", hfClassIdQue.Value.ToString().Trim());
            aparam[6] = new SqlParameter("@SubjectId", hfSubjectIdQue.Value.ToString().Trim());
            aparam[7] = new SqlParameter("@Id", IDVal);
            aparam[8] = new SqlParameter("@EmpCode", hfEmpCodeQue.Value.ToString().Trim());
            DataTable dt = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetSyllabusModuleWiseQuestion", aparam).Tables[0];
            return dt;
        }
        catch
        {
            return null;
        }
    }

    #endregion QueBank

    #region Grid Row Function

    /// <summary>
    /// Fills each topic row's nested date grid. The module-row labels for semester, stream,
    /// subject, class, year, owner and lock flag are reached five Parent steps above the topic
    /// grid, so this depends on how the controls are nested. Several values are also copied to
    /// session, because FillTopicDateGrid reads Session["SemesterId"]. Any error skips the row's
    /// setup silently.
    /// </summary>
    protected void grdSyllabusTopic_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        try
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                GridView gvsndr = sender as GridView;

                DataTable dtPara = (gvsndr.DataSource) as DataTable;

                // Column 4 of the bound table holds the lecture type; 'T' hides column 3 of the
                // date grid.
                string LecType = dtPara.Rows[e.Row.RowIndex][4].ToString();

                GridView gv = (GridView)e.Row.FindControl("grdTopicDates");
                Label lbltopicId = (Label)e.Row.FindControl("lblTopicId");
                Label lblStreamId = (Label)e.Row.FindControl("lblStreamIdT");

                Label lblSemesterIDS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblSemesterIDS");
                Label lblStreamIDS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblStreamIDS");
                Label lblSubjectIDS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblSubjectIDS");
                Label lblClassIDS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblClassIDS");
                Label lblAcademicYearS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblAcademicYearS");
                Label lblEmpcodeS = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblEmpcodeS");

                Label lblIsMasterLockTopicForTopicDate = (Label)gvsndr.Parent.Parent.Parent.Parent.Parent.FindControl("lblIsMasterLockTopicForTopicDate");

                Session["SemesterId"] = lblSemesterIDS.Text.ToString();
                Session["StreamId"] = lblStreamIDS.Text.ToString();
                Session["SubjectId"] = lblSubjectIDS.Text.ToString();
                Session["ClassID"] = lblClassIDS.Text.ToString();
                Session["AcademicYear"] = lblAcademicYearS.Text.ToString();

                FillTopicDateGrid(lblEmpcodeS.Text.ToString(), lbltopicId.Text, lblStreamId.Text.ToString(), lblClassIDS.Text.ToString().Trim(), lblAcademicYearS.Text.ToString(), gv);

                if (LecType == "T")
                {
                    gv.Columns[3].Visible = false;
                }

                // The date grid is enabled from the label's text through Convert.ToBoolean, so the
                // label must read 'True' or 'False'. Any other text throws into the empty catch
                // after the grid has already been filled.
                gv.Enabled = Convert.ToBoolean(lblIsMasterLockTopicForTopicDate.Text.ToString().Trim());
            }
        }
        catch
        {

        }
    }

    protected void grdSyllabusTopic_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
        }
        catch
        {
        }
    }

    /// <summary>
    /// Binds the planned and actual dates for one topic into the given grid and prepares its footer
    /// for adding a date. Context for the later add, edit, cancel and delete handlers is written
    /// into the footer's hidden fields here. Session["SemesterId"] must already be set, because
    /// both the placeholder row and the footer read it.
    /// </summary>
    public void FillTopicDateGrid(string EmpCode, string ModuleTopicId, string StreamId, string ClassId, string AcademicYear, GridView gv)
    {
        try
        {
            SqlParameter[] aparam = new SqlParameter[5];
            aparam[0] = new SqlParameter("@EmpCode", EmpCode);
            aparam[1] = new SqlParameter("@ModuleTopicId", ModuleTopicId);
            aparam[2] = new SqlParameter("@StreamId", StreamId);
            aparam[3] = new SqlParameter("@ClassId", ClassId);
            aparam[4] = new SqlParameter("@AcademicYear", AcademicYear);

            bool chkForEmptyGrid = false;

            DataTable dt = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "MELSARIXCampus..procGetModuleTopicDates", aparam).Tables[0];

            // A GridView bound to no rows renders no footer, so for the owner an empty result gets
            // one blank placeholder row with null data columns. It is hidden after binding, so
            // only the footer for adding shows. Other viewers get no placeholder and so no footer.
            if (dt.Rows.Count == 0 && EmpCode.ToString().Trim() == Session["EmpCode"].ToString().Trim())
            {
                DataRow drEmpty = dt.NewRow();
                drEmpty["SyllabusTopicId"] = ModuleTopicId.ToString().Trim();
                drEmpty["StreamId"] = StreamId;
                drEmpty["FacultyWiseModuleTopicPlanningId"] = DBNull.Value;
                drEmpty["PlanningDate"] = DBNull.Value;
                drEmpty["ActualDate"] = DBNull.Value;
                drEmpty["Remarks"] = DBNull.Value;
                drEmpty["LabBatch"] = DBNull.Value;
                drEmpty["AcademicYear"] = AcademicYear.ToString().Trim();
                drEmpty["SemesterId"] = Session["SemesterId"].ToString().Trim();

                dt.Rows.InsertAt(drEmpty, 0);
                chkForEmptyGrid = true;
            }




            gv.DataSource = dt;
            gv.DataBind();

            if (chkForEmptyGrid)
            {
                gv.Rows[0].Visible = false;
            }




            // Runs only when the table has rows, placeholder included; a grid with no rows has no
            // FooterRow.
            if (dt.Rows.Count != 0)
            {
                HiddenField hdnID = (HiddenField)gv.FooterRow.FindControl("hdnID");
                hdnID.Value = ModuleTopicId.ToString();


                HiddenField hdnStreamId = (HiddenField)gv.FooterRow.FindControl("hdnStreamId");
                hdnStreamId.Value = StreamId;

                HiddenField HFSemesterID = (HiddenField)gv.FooterRow.FindControl("HFSemesterID");
                HFSemesterID.Value = Session["SemesterId"].ToString().Trim();


                HiddenField hdnClassId = (HiddenField)gv.FooterRow.FindControl("hdnClassId");
                hdnClassId.Value = ClassId;

                HiddenField hdnAcademicYearF = (HiddenField)gv.FooterRow.FindControl("hdnAcademicYearF");
                hdnAcademicYearF.Value = AcademicYear.ToString().Trim();

                RequiredFieldValidator RqdToDateF = (RequiredFieldValidator)gv.FooterRow.FindControl("RqdToDateF");
                // Validation groups are made per topic, so topic 42 gives 'TopicId42'. The
                // required date validator in one topic's footer then blocks only that topic's
                // insert button.
                RqdToDateF.ValidationGroup = "TopicId" + ModuleTopicId.ToString();

                LinkButton btnInsert = (LinkButton)gv.FooterRow.FindControl("btnInsertTopicPlan");
                btnInsert.ValidationGroup = "TopicId" + ModuleTopicId.ToString();

                #region LabBatch to Last Auto Select

               
                try
                {
                    // Seven Parent steps from the date grid reach the label holding the batch last
                    // saved by grdTopicDates_RowCommand. It is preselected only when the footer
                    // drop-down is visible, and a value missing from the list throws into the
                    // empty catch.
                    Label lblLastLabBatchModule = (Label)gv.Parent.Parent.Parent.Parent.Parent.Parent.Parent.FindControl("lblLastLabBatchModule");
                    if (lblLastLabBatchModule.Text.ToString().Trim() != "")
                    {
                        DropDownList FTdrpLabBatch = (DropDownList)gv.FooterRow.FindControl("FTdrpLabBatch");
                        if (FTdrpLabBatch.Visible == true)
                        {
                            FTdrpLabBatch.SelectedValue = lblLastLabBatchModule.Text.ToString().Trim();
                        }
                    }
                }
                catch
                {
                }
                #endregion LabBatch to Last Auto Select
            }

            // For another employee's plan that has rows, columns 7 and 8 are hidden, 9 and 10 are
            // shown and the footer is removed, so that viewer cannot add dates. Every other case,
            // including another employee's empty plan, gets the reverse column layout, and the
            // footer is shown when it exists.
            if (EmpCode.ToString().Trim() != Session["EmpCode"].ToString().Trim() && dt.Rows.Count != 0)
            {
                gv.Columns[7].Visible = false;
                gv.Columns[8].Visible = false;

                gv.Columns[9].Visible = true;
                gv.Columns[10].Visible = true;

                gv.FooterRow.Visible = false;
            }
            else
            {
                gv.Columns[7].Visible = true;
                gv.Columns[8].Visible = true;
                gv.Columns[9].Visible = false;
                gv.Columns[10].Visible = false;

                if (dt.Rows.Count != 0)
                {
                    gv.FooterRow.Visible = true;
                }
            }
        }
        catch
        {
        }
    }

    #endregion Grid Row Function

    #region Topic Dates Grid Function

    /// <summary>
    /// Handles each date row. It restores the lab batch in the edit drop-down, gives the row's
    /// update button and validator the group 'TopicUp' plus the topic id so validation stays within
    /// the topic, and freezes rows that are already verified. FindControl returns null for controls
    /// not present in the row's current mode, hence the null checks.
    /// </summary>
    protected void grdTopicDates_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            DropDownList ETdrpLabBatch = (DropDownList)e.Row.FindControl("ETdrpLabBatch");
            if (ETdrpLabBatch != null)
            {
                // SelectedValue must match an item already in the list; the LabBatch value comes
                // straight from the row data.
                ETdrpLabBatch.SelectedValue = DataBinder.Eval(e.Row.DataItem, "LabBatch").ToString();
            }

            RequiredFieldValidator RqdToDateE = (RequiredFieldValidator)e.Row.FindControl("RqdToDateE");
            if (RqdToDateE != null)
            {
                RqdToDateE.ValidationGroup = "TopicUp" + DataBinder.Eval(e.Row.DataItem, "SyllabusTopicId").ToString();
            }

            LinkButton btnUpdate = (LinkButton)e.Row.FindControl("btnUpdateTopicPlan");
            if (btnUpdate != null)
            {
                btnUpdate.ValidationGroup = "TopicUp" + DataBinder.Eval(e.Row.DataItem, "SyllabusTopicId").ToString();
                btnUpdate.CausesValidation = true;
            }

            TextBox txtremarksdate = (TextBox)e.Row.FindControl("txtVerifyRemarks");
            LinkButton ApprovePlan = (LinkButton)e.Row.FindControl("btnApprovePlan");
            LinkButton btnEditTopicPlan = (LinkButton)e.Row.FindControl("btnEditTopicPlan");
            LinkButton btnDeleteTopicPlan = (LinkButton)e.Row.FindControl("btnDeleteTopicPlan");

            // A non-blank VerifiedBy marks an approved date. Approval, remarks, edit and delete
            // are disabled, and the delete button's client script is cleared. This assumes the
            // remarks box and the edit/delete buttons exist whenever the approve button does.
            if (ApprovePlan != null && DataBinder.Eval(e.Row.DataItem, "VerifiedBy").ToString().Trim() != "")
            {
                ApprovePlan.Enabled = false;
                txtremarksdate.Enabled = false;
                btnEditTopicPlan.Enabled = false;
                btnDeleteTopicPlan.Enabled = false;
                btnDeleteTopicPlan.OnClientClick = "";
            }
        }
    }

    /// <summary>
    /// Handles add, soft delete and approval for a topic's date grid. Command names are compared
    /// upper-cased. After an add or a delete, the grid is rebuilt through FillTopicDateGrid for the
    /// signed-in employee.
    /// </summary>
    protected void grdTopicDates_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        GridViewRow Gvrow;
        GridView gvTopicDates;
        string strPlanDate = "";
        string strActualDate = "";
        string strRemarks = "";
        string strTopicId = "";
        HiddenField HdLabClm;
        string strLabBatch = "";

        GridView grdMst;
        Label lblLastLabBatchModule;

        if (e.CommandName.ToString().ToUpper() == "AddTopicDates".ToUpper().Trim())
        {
            try
            {
                // The command comes from the footer row, which is the button's NamingContainer.
                // grdTopicDates and lblLabClm are then looked up three Parent steps above it.
                Gvrow = (GridViewRow)(((LinkButton)e.CommandSource).NamingContainer);

                gvTopicDates = (GridView)Gvrow.Parent.Parent.Parent.FindControl("grdTopicDates");

                #region Code

                // Every footer input and the hidden context written by FillTopicDateGrid is read
                // here. FindControl on a cell searches the row's naming scope, so the cell index
                // does not restrict the search.
                strPlanDate = ((TextBox)Gvrow.Cells[1].FindControl("txtPlanDateF")).Text.ToString();
                strActualDate = ((TextBox)Gvrow.Cells[1].FindControl("txtActualDateF")).Text.ToString();
                strRemarks = ((TextBox)Gvrow.Cells[1].FindControl("txtRemarksF")).Text.ToString();
                strTopicId = ((HiddenField)Gvrow.Cells[1].FindControl("hdnID")).Value.ToString();

                string StreamId = ((HiddenField)Gvrow.Cells[1].FindControl("hdnStreamId")).Value.ToString();
                string ClassId = ((HiddenField)Gvrow.Cells[1].FindControl("hdnClassId")).Value.ToString();
                string AcademicYear = ((HiddenField)Gvrow.Cells[1].FindControl("hdnAcademicYearF")).Value.ToString();
                string SemesterID = ((HiddenField)Gvrow.Cells[1].FindControl("HFSemesterID")).Value.ToString();
                // The session semester is refreshed because FillTopicDateGrid reads it when
                // rebuilding the grid.
                Session["SemesterId"] = SemesterID;

                HdLabClm = (HiddenField)Gvrow.Parent.Parent.Parent.FindControl("lblLabClm");

                strLabBatch = "";
                // A lab batch is taken only when lblLabClm holds 'false' in any case; otherwise an
                // empty batch is saved.
                if (HdLabClm.Value.ToString().Trim().ToUpper() == "false".ToUpper())
                {
                    strLabBatch = ((DropDownList)Gvrow.Cells[1].FindControl("FTdrpLabBatch")).SelectedValue.ToString();
                }

                // Mode 'I' inserts a new date with no planning id. Single quotes in the remarks
                // are doubled before saving.
                SaveMe(strTopicId.ToString().Trim(), strPlanDate.Trim(), strActualDate.Trim(), strRemarks.ToString().Trim().Replace("'", "''"), strLabBatch, "", "I", StreamId, ClassId, SemesterID, AcademicYear);

                // A chosen batch is copied to lblLastLabBatchModule on every module row, found
                // thirteen Parent steps up, so FillTopicDateGrid preselects it in the next footer
                // it builds. Failures here are ignored and do not undo the save.
                if (strLabBatch.Trim() != "")
                {
                    try
                    {
                        grdMst = (GridView)Gvrow.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.FindControl("grdSyllabusModule");
                        foreach (GridViewRow item in grdMst.Rows)
                        {
                            lblLastLabBatchModule = (Label)item.Cells[1].FindControl("lblLastLabBatchModule");
                            lblLastLabBatchModule.Text = strLabBatch;
                        }
                    }
                    catch
                    {
                    }
                }

                #endregion

                FillTopicDateGrid(Session["EmpCode"].ToString().Trim(), strTopicId, StreamId, ClassId, AcademicYear, gvTopicDates);
                updForList.Update();
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Success", "alert('Record Saved Successfully.');", true);
            }
            catch (Exception Ed)
            {
                // Errors from the save are rethrown to the page rather than swallowed.
                throw;
            }
        }
        else if (e.CommandName.ToString().Trim().ToUpper() == "DeleteFacultyWiseModuleTopic".Trim().ToUpper())
        {
            // The argument is the planning id and the stream id joined by ';'. The date is marked
            // IsDelete=1 rather than removed, through a parameterised text command.
            if (e.CommandArgument != string.Empty)
            {
                string[] commandArgs = e.CommandArgument.ToString().Split(new char[] { ';' });
                string FacultyWiseModuleTopicPlanningId = commandArgs[0].ToString();
                string StreamId = commandArgs[1].ToString();

                string Query = "Update  FacultyWiseModuleTopicDatePlanning set IsDelete=1 where FacultyWiseModuleTopicPlanningId=@FacultyWiseModuleTopicPlanningId";
                SqlHelper.ExecuteNonQuery(conCampus, CommandType.Text, Query, new SqlParameter[] { new SqlParameter("@FacultyWiseModuleTopicPlanningId", FacultyWiseModuleTopicPlanningId) });

                Gvrow = (GridViewRow)(((LinkButton)e.CommandSource).NamingContainer);

                gvTopicDates = (GridView)Gvrow.Parent.Parent.Parent.FindControl("grdTopicDates");

                string ClassId = ((HiddenField)gvTopicDates.FooterRow.FindControl("hdnClassId")).Value.ToString();
                string AcademicYear = ((HiddenField)gvTopicDates.FooterRow.FindControl("hdnAcademicYearF")).Value.ToString().Trim();
                Session["SemesterId"] = ((HiddenField)gvTopicDates.FooterRow.FindControl("HFSemesterID")).Value.ToString();

                // DataKeys gives the clicked row's topic id, while class, year and semester come
                // from the footer's hidden fields.
                strTopicId = gvTopicDates.DataKeys[Gvrow.RowIndex].Value.ToString();
                FillTopicDateGrid(Session["EmpCode"].ToString().Trim(), strTopicId, StreamId, ClassId, AcademicYear, gvTopicDates);
                updForList.Update();

                return;
            }
        }
        else if (e.CommandName.ToString().ToUpper() == "ApprovePlan".ToUpper().Trim())
        {
            // Records approval with status 'A', the signed-in employee as verifier and the text of
            // the remarks box. The grid is not rebuilt: the button and remarks are disabled and
            // greyed in place, matching what grdTopicDates_RowDataBound does for verified rows on
            // the next bind.
            Gvrow = (GridViewRow)(((LinkButton)e.CommandSource).NamingContainer);

            gvTopicDates = (GridView)Gvrow.Parent.Parent.Parent.FindControl("grdTopicDates");

            string FacultyWiseModuleTopicPlanningId = ((Label)Gvrow.Cells[1].FindControl("lblFacultyWiseModuleTopicPlanningId")).Text.ToString();

            TextBox txtremarksdate = (TextBox)Gvrow.Cells[1].FindControl("txtVerifyRemarks");
            LinkButton ApprovePlan = (LinkButton)Gvrow.Cells[1].FindControl("btnApprovePlan");

            SqlParameter[] cmdParams = new SqlParameter[4];
            cmdParams[0] = new SqlParameter("@FacultyWiseModuleTopicPlanningId", FacultyWiseModuleTopicPlanningId);
            cmdParams[1] = new SqlParameter("@VerifyStatus", "A");
            cmdParams[2] = new SqlParameter("@VerifiedBy", Session["EmpCode"].ToString().Trim());
            cmdParams[3] = new SqlParameter("@VerifiedRemarks", txtremarksdate.Text.Trim().Replace("'", "''"));

            SqlHelper.ExecuteNonQuery(conCampus, CommandType.StoredProcedure, "procFacultySyllabusPlanVerify", cmdParams);

            ApprovePlan.Enabled = false;
            txtremarksdate.Enabled = false;
            ApprovePlan.ForeColor = System.Drawing.Color.Gray;
        }
    }

    /// <summary>
    /// Sets the row to edit and then rebinds through FillTopicDateGrid, since the edit template
    /// only appears after DataBind. Context comes from the footer's hidden fields, and the session
    /// semester is refreshed first because FillTopicDateGrid reads it.
    /// </summary>
    protected void grdTopicDates_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView gv = sender as GridView;

        gv.EditIndex = e.NewEditIndex;
        string strTopicId = ((HiddenField)gv.FooterRow.FindControl("hdnID")).Value.ToString();
        string StreamId = ((HiddenField)gv.FooterRow.FindControl("hdnStreamId")).Value.ToString();
        string ClassId = ((HiddenField)gv.FooterRow.FindControl("hdnClassId")).Value.ToString();
        string AcademicYear = ((HiddenField)gv.FooterRow.FindControl("hdnAcademicYearF")).Value.ToString();
        Session["SemesterId"] = ((HiddenField)gv.FooterRow.FindControl("HFSemesterID")).Value.ToString();
        FillTopicDateGrid(Session["EmpCode"].ToString().Trim(), strTopicId, StreamId, ClassId, AcademicYear, gv);
    }

    /// <summary>
    /// Leaves edit mode by setting EditIndex to -1 and rebinding the same way as RowEditing.
    /// </summary>
    protected void grdTopicDates_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView gv = sender as GridView;
        gv.EditIndex = -1;
        string strTopicId = ((HiddenField)gv.FooterRow.FindControl("hdnID")).Value.ToString();
        string StreamId = ((HiddenField)gv.FooterRow.FindControl("hdnStreamId")).Value.ToString();
        string ClassId = ((HiddenField)gv.FooterRow.FindControl("hdnClassId")).Value.ToString();
        string AcademicYear = ((HiddenField)gv.FooterRow.FindControl("hdnAcademicYearF")).Value.ToString();
        Session["SemesterId"] = ((HiddenField)gv.FooterRow.FindControl("HFSemesterID")).Value.ToString();
        FillTopicDateGrid(Session["EmpCode"].ToString().Trim(), strTopicId, StreamId, ClassId, AcademicYear, gv);
    }

    /// <summary>
    /// Saves an edited date in Mode 'U' against the row's planning id. A blank planning date
    /// returns at once and leaves the row in edit mode without saving. Stream and class go to
    /// SaveMe as empty strings but are still used for the rebind.
    /// </summary>
    protected void grdTopicDates_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        GridView gv = sender as GridView;

        #region Code
        string strPlanDate = ((TextBox)gv.Rows[e.RowIndex].FindControl("txtPlanDateE")).Text.ToString().Trim();

        if (strPlanDate == "")
        {
            return;
        }

        string strActualDate = ((TextBox)gv.Rows[e.RowIndex].FindControl("txtActualDateE")).Text.ToString().Trim();
        string strRemarks = ((TextBox)gv.Rows[e.RowIndex].FindControl("txtRemarksE")).Text.ToString();

        string strTopicId = ((Label)gv.Rows[e.RowIndex].FindControl("lblTopicIdE")).Text.ToString();
        string strPlanTopic = ((Label)gv.Rows[e.RowIndex].FindControl("lblFacultyWiseModuleTopicPlanningIdE")).Text.ToString();
         string StreamId= ((Label)gv.Rows[e.RowIndex].FindControl("lblStreamIdTE")).Text.ToString();
        
        string ClassId = ((Label)gv.Rows[e.RowIndex].FindControl("lblClassIdE")).Text.ToString();
        string AcademicYear = ((Label)gv.Rows[e.RowIndex].FindControl("lblAcademicYearE")).Text.ToString();
        string SemesterID = ((Label)gv.Rows[e.RowIndex].FindControl("lblSemesterIDE")).Text.ToString();
        Session["SemesterId"] = SemesterID;

        string strLabBatch = "";

        // Here lblLabClm is found one Parent step above the grid, and the batch is read only when
        // it holds 'false'.
        if (((HiddenField)gv.Parent.FindControl("lblLabClm")).Value.ToString().ToUpper().Trim() == "false".ToUpper())
        {
            strLabBatch = ((DropDownList)gv.Rows[e.RowIndex].FindControl("ETdrpLabBatch")).SelectedValue.ToString().Trim();
        }

        SaveMe(strTopicId, strPlanDate.Trim(), strActualDate.Trim(), strRemarks.ToString().Trim().Replace("'", "''"), strLabBatch, strPlanTopic, "U", "", "", SemesterID, AcademicYear);

        gv.EditIndex = -1;
        FillTopicDateGrid(Session["EmpCode"].ToString().Trim(), strTopicId, StreamId, ClassId, AcademicYear, gv);
        updForList.Update();
        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Success", "alert('Record Saved Successfully.');", true);
        #endregion
    }

    /// <summary>
    /// Empty; deletion goes through the DeleteFacultyWiseModuleTopic command in
    /// grdTopicDates_RowCommand.
    /// </summary>
    protected void grdTopicDates_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }

    #endregion Topic Dates Grid Function

    #region Topic Plan Date Insert And Update

    /// <summary>
    /// Writes a topic date through one procedure: Mode 'I' inserts, and 'U' updates by
    /// FacultyWiseModuleTopicPlanningId. The employee code always comes from session. Dates arrive
    /// as dd/MM/yyyy text, so characters 0-1 are the day, 3-4 the month and 6-9 the year. They are
    /// rearranged into month/day/year before Convert.ToDateTime, which parses with the current
    /// culture, and sent as yyyy/MM/dd text. Input shorter than ten characters makes Substring
    /// throw.
    /// </summary>
    public void SaveMe(string TopicId, string PlanningDate, string ActualDate, string Remarks, string LabBatch, string FacultyWiseModuleTopicPlanningId, string Mode, string StreamId, string ClassId, string SemesterID, string hdnAcademicYearF)
    {

        DateTime _PlanningDate = Convert.ToDateTime((PlanningDate.ToString().Trim().Substring(3, 2) + "/" + PlanningDate.ToString().Trim().Substring(0, 2) + "/" + PlanningDate.ToString().Trim().Substring(6, 4)));


        // An empty actual date stays as DBNull.Value.ToString(), which is an empty string; a
        // filled one is rearranged and parsed like the planning date.
        string _ActualDate = DBNull.Value.ToString();
        if (ActualDate.Trim() != "")
        {
            DateTime _zzActualDate = Convert.ToDateTime(ActualDate.ToString().Trim().Substring(3, 2) + "/" + ActualDate.ToString().Trim().Substring(0, 2) + "/" + ActualDate.ToString().Trim().Substring(6, 4));
            _ActualDate = _zzActualDate.ToString("yyyy/MM/dd");
        }

        SqlParameter[] aparam = new SqlParameter[12];
        aparam[0] = new SqlParameter("@EmpCode", Session["EmpCode"].ToString().Trim());
        aparam[1] = new SqlParameter("@ModuleTopicId", TopicId);
        aparam[2] = new SqlParameter("@PlanningDate", _PlanningDate.ToString("yyyy/MM/dd"));
        aparam[3] = new SqlParameter("@ActualDate", _ActualDate);
        aparam[4] = new SqlParameter("@Remarks", Remarks);
        aparam[5] = new SqlParameter("@LabBatch", LabBatch);
        aparam[6] = new SqlParameter("@FacultyWiseModuleTopicPlanningId", FacultyWiseModuleTopicPlanningId);
        aparam[7] = new SqlParameter("@Mode", Mode);
        aparam[8] = new SqlParameter("@StreamId", StreamId);
        aparam[9] = new SqlParameter("@ClassId", ClassId);
        aparam[10] = new SqlParameter("@SemesterID", SemesterID);
        aparam[11] = new SqlParameter("@AcademicYear", hdnAcademicYearF);

        SqlHelper.ExecuteNonQuery(conCampus, CommandType.StoredProcedure, "procInsUpdFacultyWiseModuleTopicDatePlanning", aparam);
    }

    #endregion Topic Plan Date Insert And Update

    #region Report And Other Function

    /// <summary>
    /// Looks up the non-public m_serverExtension field of the rendering extension by reflection
    /// and, when it exists, reads its value as a ReportingServices Extension. A type without that
    /// field is skipped.
    /// </summary>
    private void ReflectivelySetVisibilityFalse(RenderingExtension extension)
    {
        System.Reflection.FieldInfo fieldName = extension.GetType().GetField("m_serverExtension", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        if (fieldName != null)
        {
            Microsoft.ReportingServices.Interfaces.Extension val = fieldName.GetValue(extension) as Microsoft.ReportingServices.Interfaces.Extension;
        }
    }

    /// <summary>
    /// Walks every export format the summary report's server lists and passes XML, MHTML, CSV,
    /// RGDI, HTML4.0, HTML3.2 and NULL to ReflectivelySetVisibilityFalse. It is called after the
    /// server URL, credentials and path are set.
    /// </summary>
    public void DisableUnwantedExportFormatsReport()
    {
        foreach (RenderingExtension extension in rptSyllabusSummary.ServerReport.ListRenderingExtensions())
        {
            if (extension.Name == "XML" || extension.Name == "MHTML" || extension.Name == "CSV" || extension.Name == "RGDI" || extension.Name == "HTML4.0" || extension.Name == "HTML3.2" || extension.Name == "NULL")
            {
                ReflectivelySetVisibilityFalse(extension);
            }
        }
    }
    /// <summary>
    /// Same filter for any viewer, but the list depends on the report name: NBASyllabusReportPart1
    /// passes EXCEL instead of XML, NBASyllabusReportPart2 passes PDF instead of XML, and every
    /// other name uses the XML list.
    /// </summary>
    public void DisableUnwantedExportFormats(ReportViewer rpt, string RptName = "")
    {
        foreach (RenderingExtension extension in rpt.ServerReport.ListRenderingExtensions())
        {
            if (RptName == "NBASyllabusReportPart1")
            {
                if (extension.Name == "EXCEL" || extension.Name == "MHTML" || extension.Name == "CSV" || extension.Name == "RGDI" || extension.Name == "HTML4.0" || extension.Name == "HTML3.2" || extension.Name == "NULL")
                {
                    ReflectivelySetVisibilityFalse(extension);
                }
            }

            else if (RptName == "NBASyllabusReportPart2")
            {
                if (extension.Name == "PDF" || extension.Name == "MHTML" || extension.Name == "CSV" || extension.Name == "RGDI" || extension.Name == "HTML4.0" || extension.Name == "HTML3.2" || extension.Name == "NULL")
                {
                    ReflectivelySetVisibilityFalse(extension);
                }
            }

            else
            {
                if (extension.Name == "XML" || extension.Name == "MHTML" || extension.Name == "CSV" || extension.Name == "RGDI" || extension.Name == "HTML4.0" || extension.Name == "HTML3.2" || extension.Name == "NULL")
                {
                    ReflectivelySetVisibilityFalse(extension);
                }
            }
        }
    }

    /// <summary>
    /// Points a viewer at a server report and sets the parameters that report expects. The path is
    /// the MELSARIXCampusReports setting joined directly to RptName, so the setting must end with
    /// the folder separator. Each known name gets its own parameter set, and an unknown name gets
    /// none.
    /// </summary>
    public void ReportPre(string Empcode, string SubjectId, string StreamId, string SemesterId, string AcademicYear, string ClassId, ReportViewer rptViewer, string RptName, string SubjectName, string StreamName)
    {
        rptViewer.ServerReport.ReportServerUrl = new Uri(ConfigurationManager.AppSettings["ReportServerAddress"].ToString());
        string RptPath = ConfigurationManager.AppSettings["MELSARIXCampusReports"].ToString() + RptName;

        rptViewer.ServerReport.ReportServerCredentials = new CustomReportCredentials(ConfigurationManager.AppSettings["ReportServerUserName"].ToString(), ConfigurationManager.AppSettings["ReportServerPassword"].ToString(), "");

        rptViewer.ServerReport.ReportPath = RptPath;
        rptViewer.ShowPageNavigationControls = true;
        ReportParameter[] parameters;

        // The lesson plan reports take the six plain context values.
        if (RptName == "SyllabusLessonPlan" || RptName == "SyllabusLessonPlanLab")
        {
            parameters = new ReportParameter[6];

            parameters[0] = new ReportParameter("EmpCode", Empcode);
            parameters[1] = new ReportParameter("SubjectId", SubjectId);
            parameters[2] = new ReportParameter("StreamId", StreamId);
            parameters[3] = new ReportParameter("AcademicYear", AcademicYear);
            parameters[4] = new ReportParameter("SemesterId", SemesterId);
            parameters[5] = new ReportParameter("ClassId", ClassId);

            rptViewer.ServerReport.SetParameters(parameters);
        }
        else if (RptName == "NBASyllabusReport" || RptName == "NBASyllabusReportPart1" || RptName == "NBASyllabusReportPart2")
        {
            // The NBA reports get ten values, several of them repeated under two names. SyllabusId
            // is filled from the SubjectName argument, which the Part1 and Part2 buttons supply
            // from hfSyllabusId.
            parameters = new ReportParameter[10];

            parameters[0] = new ReportParameter("SyllabusId", SubjectName);
            parameters[1] = new ReportParameter("StreamId", StreamId);
            parameters[2] = new ReportParameter("SemesterID", SemesterId);
            parameters[3] = new ReportParameter("SubjectID", SubjectId);
            parameters[4] = new ReportParameter("UserID", Empcode);
            parameters[5] = new ReportParameter("AcademicYear", AcademicYear);
            parameters[6] = new ReportParameter("Class", ClassId);
            parameters[7] = new ReportParameter("EmpCode", Empcode);
            parameters[8] = new ReportParameter("ClassId", ClassId);
            parameters[9] = new ReportParameter("Subject", SubjectId);

            rptViewer.ServerReport.SetParameters(parameters);
        }
        else if (RptName == "StudentListData")
        {
            parameters = new ReportParameter[4];

            parameters[0] = new ReportParameter("StreamID", StreamId);
            parameters[1] = new ReportParameter("SemesterID", SemesterId);
            parameters[2] = new ReportParameter("AcademicYear", AcademicYear);
            parameters[3] = new ReportParameter("ClassId", ClassId);

            rptViewer.ServerReport.SetParameters(parameters);
        }
        else if (RptName == "FacultyFeedback")
        {
            // The feedback report also takes display names and hides its parameter prompts.
            parameters = new ReportParameter[7];

            parameters[0] = new ReportParameter("AcademicYear", AcademicYear);
            parameters[1] = new ReportParameter("StreamID", StreamId);
            parameters[2] = new ReportParameter("SemesterID", SemesterId);
            parameters[3] = new ReportParameter("SubjectID", SubjectId);
            parameters[4] = new ReportParameter("Empcode", Empcode);
            parameters[5] = new ReportParameter("StreamName", StreamName);
            parameters[6] = new ReportParameter("SubjectName", SubjectName);

            rptViewer.ServerReport.SetParameters(parameters);
            rptViewer.ShowParameterPrompts = false;
        }

        else if (RptName == "StudentResultSummaryReport")
        {
            // This report reads the exam type straight from drpExamTypeEval rather than from an
            // argument, so the drop-down must be bound first.
            parameters = new ReportParameter[6];

            parameters[0] = new ReportParameter("StreamID", StreamId);
            parameters[1] = new ReportParameter("AcademicYear", AcademicYear);
            parameters[2] = new ReportParameter("SemesterID", SemesterId);
            parameters[3] = new ReportParameter("ExamTypeID", drpExamTypeEval.SelectedValue.ToString());
            parameters[4] = new ReportParameter("ClassID", ClassId);
            parameters[5] = new ReportParameter("SubjectID", SubjectId);

            rptViewer.ServerReport.SetParameters(parameters);
            rptViewer.ShowParameterPrompts = false;
        }

    }

    /// <summary>
    /// Hides the academic file modal.
    /// </summary>
    protected void lnkCloseSyllabusDetail_Click(object sender, EventArgs e)
    {
        PopUpShowHide("NONE");
    }

    /// <summary>
    /// Closes the summary report modal and refreshes its panel.
    /// </summary>
    protected void lnkSyllabusSummaryReport_Click(object sender, EventArgs e)
    {
        ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldivSyllaBusSummaryReport').modal('hide');", true);
        UpPopSummaryReport.Update();
    }

    /// <summary>
    /// 'none' in any case hides the academic file modal, and any other text shows it; errors are
    /// rethrown to the caller.
    /// </summary>
    public void PopUpShowHide(string Display)
    {
        try
        {
            string FlagDisplay = "";
            if (Display.ToString().ToLower() == "NONE".ToLower().Trim())
            {
                FlagDisplay = "hide";

            }
            else
            {
                FlagDisplay = "show";
            }

            ScriptManager.RegisterStartupScript(this.Page, this.GetType(), Guid.NewGuid().ToString(), " $('#mdldivSyllaBus').modal('" + FlagDisplay + "');", true);
            UpPopUpSyllaBus.Update();
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Refreshes the result summary report and the paper links for the chosen exam type, using the
    /// subject context that the ViewAcademicFile command put in the hidden fields. Errors are
    /// swallowed.
    /// </summary>
    protected void btnViewMIDExamEvalution_Click(object sender, EventArgs e)
    {
        try
        {
            if (drpExamTypeEval.SelectedValue != null)
            {
                ReportPre(hfEmpCode.Value.ToString(), hfSubjectIdAtt.Value.ToString().Trim(), hfStreamIdAtt.Value.ToString().Trim(), hfSemIdAtt.Value.ToString().Trim(), hfAcademicYearAtt.Value.ToString().Trim(), hfClassIdAtt.Value.ToString().Trim(), rptMIDSemPaperEvaluation, "StudentResultSummaryReport", "", "");
                GetQuestionAnswerSheet();
            }
        }
        catch (Exception EX)
        {
        }
    }

    /// <summary>
    /// Looks up the paper details for the class, subject and exam type, using only the first row. A
    /// blank AnswerSheetPath or ExamPaperDetailId disables that link with a 'No ...' caption;
    /// otherwise the link goes to DownloadHandler.ashx with the path or id in the query string.
    /// With no row, both links are hidden.
    /// </summary>
    public void GetQuestionAnswerSheet()
    {
        SqlParameter[] aparam = new SqlParameter[6];
        aparam[0] = new SqlParameter("@AcademicYear", hfAcademicYearAtt.Value.ToString().Trim());
        aparam[1] = new SqlParameter("@StreamID", hfStreamIdAtt.Value.ToString().Trim());
        aparam[2] = new SqlParameter("@SemesterID", hfSemIdAtt.Value.ToString().Trim());
        aparam[3] = new SqlParameter("@ClassID", hfClassIdAtt.Value.ToString().Trim());
        aparam[4] = new SqlParameter("@ExamTypeID", drpExamTypeEval.SelectedValue.ToString().Trim());
        aparam[5] = new SqlParameter("@SubjectID", hfSubjectIdAtt.Value.ToString().Trim());

        DataTable dt = SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetPaperDetailForClass", aparam).Tables[0];

        if (dt.Rows.Count > 0)
        {
            if (dt.Rows[0]["AnswerSheetPath"].ToString().Trim() == "")
            {
                hlAnswerPaper.Text = "No Answer Sheet";
                hlAnswerPaper.Enabled = false;
            }
            else
            {
                hlAnswerPaper.NavigateUrl = "~/handler/DownloadHandler.ashx?PDFPathNew=" + dt.Rows[0]["AnswerSheetPath"].ToString();
                hlAnswerPaper.Enabled = true;
                hlAnswerPaper.Text = "Answer Sheet";
            }


            if (dt.Rows[0]["ExamPaperDetailId"].ToString().Trim() == "")
            {
                hlQuestionPaper.Text = "No Question Paper";
                hlQuestionPaper.Enabled = false;
            }
            else
            {
                hlQuestionPaper.NavigateUrl = "~/handler/DownloadHandler.ashx?ExamPaperDetailId=" + dt.Rows[0]["ExamPaperDetailId"].ToString();
                hlQuestionPaper.Enabled = true;
                hlQuestionPaper.Text = "Question Paper";
            }


            hlQuestionPaper.Visible = true;
            hlAnswerPaper.Visible = true;

        }
        else
        {
            hlQuestionPaper.Visible = false;
            hlAnswerPaper.Visible = false;

        }
    }

    #endregion Report And Other Function




    #region Document
    protected void tabReport_ActiveTabChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// For each semester item, loads that item's document types into dlDocumentTypeDetailsEmp. That
    /// list is a single control, so with several items the last one bound wins. When an item has no
    /// document types, the semester list itself is emptied and rebound. Errors are swallowed at
    /// both levels.
    /// </summary>
    protected void dlSemesterWise_ItemDataBound(object sender, DataListItemEventArgs e)
    {
        try
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                try
                {
                    Label lblSubjectID = (e.Item.FindControl("lblSubjectID") as Label);
                    Label lblSemesterID = (e.Item.FindControl("lblSemesterID") as Label);
                    Label lblStreamID = (e.Item.FindControl("lblStreamID") as Label);

                    DataTable dt = GetDownloadDocumentTypeEmp(lblSubjectID.Text, lblStreamID.Text, lblSemesterID.Text);

                    dlDocumentTypeDetailsEmp.DataSource = dt;
                    dlDocumentTypeDetailsEmp.DataBind();


                    if (dt.Rows.Count <= 0)
                    {
                        dlSemesterWise.DataSource = null;
                        dlSemesterWise.DataBind();
                    }
                }
                catch (Exception EX)
                {
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Fetches the document type list for a subject, stream and semester, adding the employee and
    /// year from the hidden fields and the lecture type from spnLectureType. Returns null on error.
    /// </summary>
    private DataTable GetDownloadDocumentTypeEmp(string SubjectID, string StreamId, string SemesterId)
    {
        try
        {
            DataTable dt = objStudentDocument.ReturanSearch1Datatable(StreamId, "0", SemesterId, SubjectID.ToString(), "0", hfEmpCode.Value, "6", spnLectureType.InnerText, hfAcademicYearAtt.Value);

            return dt;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    /// <summary>
    /// Lists the clicked type's documents in the grid next to it, always taking semester and stream
    /// from the first semester item. Id '99' fetches chapter files of type 'C' with an empty
    /// academic year, and '88' fetches type 'L' for the current calendar year, both on the second
    /// connection. Any other id uses the general query and is stored, with semester and stream, in
    /// the span elements so grdAcademicDocuments_RowCommand can reload the same list.
    /// </summary>
    protected void dlDocumentTypeDetailsEmp_ItemCommand(object sender, DataListCommandEventArgs e)
    {
        DataTable dtDoc = null;

        try
        {
            string DocumentTypeID = e.CommandArgument.ToString();
            Label lblSemesterID = (dlSemesterWise.Items[0].FindControl("lblSemesterID") as Label);
            Label lblStreamID = (dlSemesterWise.Items[0].FindControl("lblStreamID") as Label);
            Label lblDocumentTypeDetails = (e.Item.FindControl("lbDocumentTypeDetails") as Label);

            SqlParameter[] aparam = new SqlParameter[6];
            GridView grdDocuments = (e.Item.Parent.Parent.FindControl("grdAcademicDocuments") as GridView);
            Panel pnlDocument = (e.Item.Parent.Parent.FindControl("divDocument") as Panel);

            if (DocumentTypeID == "99")
            {
                aparam[0] = new SqlParameter("@AcademicYear", "");
                aparam[1] = new SqlParameter("@StreamId", lblStreamID.Text);
                aparam[2] = new SqlParameter("@SemesterId", lblSemesterID.Text);
                aparam[3] = new SqlParameter("@SubjectId", this.ViewState["SelectedSubjectId"].ToString());
                // The employee code is sent as an int, so a non-numeric session value throws and
                // the catch leaves the grid unchanged.
                aparam[4] = new SqlParameter("@EmpCode", Convert.ToInt32(Session["EmpCode"].ToString()));
                aparam[5] = new SqlParameter("@DocumentType", "C");

                dtDoc = SqlHelper.ExecuteDataset(MELSARIXCampusCon, CommandType.StoredProcedure, "procGetChapterWiseDocumentsFile", aparam).Tables[0];
            }
            else if (DocumentTypeID == "88")
            {
                aparam[0] = new SqlParameter("@AcademicYear", DateTime.Now.Year.ToString());
                aparam[1] = new SqlParameter("@StreamId", lblStreamID.Text);
                aparam[2] = new SqlParameter("@SemesterId", lblSemesterID.Text);
                aparam[3] = new SqlParameter("@SubjectId", this.ViewState["SelectedSubjectId"].ToString());
                aparam[4] = new SqlParameter("@EmpCode", Convert.ToInt32(Session["EmpCode"].ToString()));
                aparam[5] = new SqlParameter("@DocumentType", "L");

                dtDoc = SqlHelper.ExecuteDataset(MELSARIXCampusCon, CommandType.StoredProcedure, "procGetChapterWiseDocumentsFile", aparam).Tables[0];
            }
            else
            {
                spnDisDocType.InnerText = DocumentTypeID.ToString();
                spnDisSemester.InnerText = lblSemesterID.Text;
                spnDisStream.InnerText = lblStreamID.Text;

                dtDoc = GetDownloadDocumentEmp(DocumentTypeID, lblStreamID.Text, lblSemesterID.Text);
            }


            pnlDocument.Visible = true;
            // The third column's header shows the caption of the chosen document type.
            grdDocuments.Columns[2].HeaderText = lblDocumentTypeDetails.Text;

            grdDocuments.DataSource = dtDoc;
            grdDocuments.DataBind();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// General document query for one type, using the subject, employee, lecture type and year
    /// stored for the popup; returns null on error.
    /// </summary>
    private DataTable GetDownloadDocumentEmp(string DocumentTypeID, string StreamId, string SemesterId)
    {
        try
        {
            DataTable dt = objStudentDocument.ReturanDatatable(StreamId, "0", SemesterId, hfSubjectIdAtt.Value, DocumentTypeID, hfEmpCode.Value, "3", spnLectureType.InnerText, hfAcademicYearAtt.Value, "E");

            return dt;
        }
        catch (Exception ex)
        {
            return null;
        }
    }

    /// <summary>
    /// Binds the semester list for the selected subject and lecture type, which in turn fills the
    /// document types through dlSemesterWise_ItemDataBound. Errors are swallowed.
    /// </summary>
    private void GetDocumentTypeNameEmp(int SelectedSubjectId, string LectureType)
    {
        try
        {
            try
            {
                string SemesterId = hfSemIdAtt.Value;
                DataTable dtSemester = objStudentDocument.ReturanSearchDatatable("0", SemesterId, "0", SelectedSubjectId.ToString(), hfAcademicYearAtt.Value, "0", hfEmpCode.Value, LectureType, "5");
                dlSemesterWise.DataSource = dtSemester;
                dlSemesterWise.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// For rows with a non-zero DocumentId, points the view/download link at the document page with
    /// DocumentId and DocumentType in the query string. Rows with id 0 keep the link as it was.
    /// </summary>
    protected void gridAcademicDocuments_OnRowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            string LoginType = Session["UserType"].ToString();

            int MarkAsRead = 0;

            int DocumentId = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "DocumentId"));

            string DocumentType = DataBinder.Eval(e.Row.DataItem, "DocumentType").ToString();

            HyperLink hlViewOrDownload = (HyperLink)e.Row.FindControl("hlViewOrDownload");

            if (DocumentId == 0)
            {
                if (MarkAsRead > 0)
                {
                    return;
                }
            }
            else
            {
                hlViewOrDownload.NavigateUrl = "https://emp.campus.example:553/coursesdetail/DownloadAcadecmiDocument.aspx?DocumentId=" + DocumentId + "&DocumentType=" + DocumentType;
            }
        }
    }

    /// <summary>
    /// Handles read marking and deletion, then reloads the list from the type, stream and semester
    /// stored in the span elements by the last document type click. Both 'Mark As Read' and 'Mark
    /// As UnRead' send ActionType '0'. A delete also rebinds the semester and document type lists
    /// from the subject in ViewState.
    /// </summary>
    protected void grdAcademicDocuments_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        try
        {
            string LoginType = Session["UserType"].ToString();
            string CommandName = e.CommandName.ToString();
            string CommandArgument = e.CommandArgument.ToString();

            if (CommandName == "Mark As Read" || CommandName == "Mark As UnRead")
            {
                string ActionType = "0";
                objStudentDocument.InsertMarkAsReadDoc(CommandArgument, Session["EmpCode"].ToString(), ActionType, LoginType);
            }
            else if (CommandName == "Delete1")
            {
                objStudentDocument.DeleteAcademicDocument(CommandArgument);
                GetDocumentTypeNameEmp(Convert.ToInt32(this.ViewState["SelectedSubjectId"].ToString()), spnLectureType.InnerText);
            }

            DataTable dt = GetDownloadDocumentEmp(spnDisDocType.InnerText, spnDisStream.InnerText, spnDisSemester.InnerText);

            grdAcademicDocuments.DataSource = dt;
            grdAcademicDocuments.DataBind();
        }
        catch
        {
        }
    }

    /// <summary>
    /// Sends the user to the document download page, with the popup's academic year, stream,
    /// semester, class, employee and subject in the query string.
    /// </summary>
    protected void btnFile_Click(object sender, EventArgs e)
    {
        string Para = "~/DownloadAcadecmiDocument.aspx?MYDocAcademicYear=" + hfAcademicYearAtt.Value.ToString() + "&StreamId=" + hfStreamIdAtt.Value.ToString().Trim() + "&SemId=" + hfSemIdAtt.Value.ToString().Trim() + "&ClassId=" + hfClassIdAtt.Value.ToString().Trim() + "&EmpCode=" + hfEmpCode.Value.ToString() + "&SubjectId=" + hfSubjectIdAtt.Value.ToString();
        Response.Redirect(Para);
        Response.End();
    }

    #endregion Document

    /// <summary>
    /// Loads NBA report part 1 into rptPart1, with hfSyllabusId as the SyllabusId report parameter;
    /// errors are swallowed.
    /// </summary>
    protected void btnViewPart1_Click(object sender, EventArgs e)
    {
        try
        {
            ReportPre(hfEmpCode.Value.ToString(), hfSubjectIdAtt.Value.ToString().Trim(), hfStreamIdAtt.Value.ToString().Trim(), hfSemIdAtt.Value.ToString().Trim(), hfAcademicYearAtt.Value.ToString().Trim(), hfClassIdAtt.Value.ToString().Trim(), rptPart1, "NBASyllabusReportPart1", hfSyllabusId.Value.ToString(), "");
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads NBA report part 2 into rptPart2 in the same way, with its own export filter name;
    /// errors are swallowed.
    /// </summary>
    protected void btnViewPart2_Click(object sender, EventArgs e)
    {
        try
        {
            ReportPre(hfEmpCode.Value.ToString(), hfSubjectIdAtt.Value.ToString().Trim(), hfStreamIdAtt.Value.ToString().Trim(), hfSemIdAtt.Value.ToString().Trim(), hfAcademicYearAtt.Value.ToString().Trim(), hfClassIdAtt.Value.ToString().Trim(), rptPart2, "NBASyllabusReportPart2", hfSyllabusId.Value.ToString(), "");
        }
        catch
        {
        }
    }
}
