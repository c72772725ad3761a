<%@ Control Language="C#" AutoEventWireup="true" CodeFile="SyllabusFacultyModulePlan.ascx.cs" Inherits="Controls_SyllabusFacultyModulePlan" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Assembly="Microsoft.ReportViewer.WebForms" Namespace="Microsoft.Reporting.WebForms" TagPrefix="rsweb" %>

<asp:UpdatePanel ID="updForList" runat="server" UpdateMode="Conditional">
    <ContentTemplate>
        <div class="row">
            <div id="dvDepartment" runat="server" class="col-sm-3">
                Department
                <asp:DropDownList ID="drpDepartment" runat="server" CssClass="form-control" AutoPostBack="true" OnSelectedIndexChanged="drpDepartment_SelectedIndexChanged" />
                <asp:Button ID="btnViewReport" runat="server" Text="Summary Report" CssClass="btn btn-default" OnClick="btnViewReport_Click" />
            </div>
            <div class="col-sm-2">
                Academic Year
                <asp:DropDownList ID="drpAcedmicYear" runat="server" CssClass="form-control" />
            </div>
            <div class="col-sm-2">
                Lecture Type
                <asp:DropDownList ID="drpLecType" runat="server" CssClass="form-control">
                    <asp:ListItem Value="T" Text="Theory" />
                    <asp:ListItem Value="P" Text="Lab" />
                </asp:DropDownList>
            </div>
            <div class="col-sm-2">
                Semester
                <asp:DropDownList ID="drpSemester" runat="server" CssClass="form-control">
                    <asp:ListItem Value="1" Text="Current" />
                    <asp:ListItem Value="0" Text="Previous" />
                </asp:DropDownList>
            </div>
            <div id="dvEmployee" runat="server" class="col-sm-2">
                Employee
                <asp:DropDownList ID="drpEmployee" runat="server" CssClass="form-control" />
            </div>
            <div class="col-sm-1">
                <br />
                <asp:Button ID="btnView" runat="server" Text="View" CssClass="btn btn-primary" OnClick="btnView_Click" />
            </div>
        </div>
        <asp:GridView ID="grdSubjectSyllabusPlan" runat="server" AutoGenerateColumns="false" CssClass="table table-bordered"
            OnRowDataBound="grdSubjectSyllabusPlan_RowDataBound" OnRowCommand="grdSubjectSyllabusPlan_RowCommand">
            <Columns>
                <asp:TemplateField HeaderText="Subject">
                    <ItemTemplate>
                        <asp:Image ID="imgdiv" runat="server" ImageUrl="~/Images/down-arrow.png" />
                        <asp:LinkButton ID="lnkbtnSubject" runat="server" CommandName="GETMODULE" Text='<%# Eval("SubjectName") %>'
                            CommandArgument='<%# Eval("SubjectPara") + ";" + Eval("SyllabusId") %>' />
                        (<asp:Label ID="lblStreamNameField" runat="server" Text='<%# Eval("StreamName") %>' />)
                        <asp:Label ID="lblSemesterIDS" runat="server" Visible="false" Text='<%# Eval("SemesterId") %>' />
                        <asp:Label ID="lblStreamIDS" runat="server" Visible="false" Text='<%# Eval("StreamId") %>' />
                        <asp:Label ID="lblSubjectIDS" runat="server" Visible="false" Text='<%# Eval("SubjectId") %>' />
                        <asp:Label ID="lblClassIDS" runat="server" Visible="false" Text='<%# Eval("ClassId") %>' />
                        <asp:Label ID="lblAcademicYearS" runat="server" Visible="false" Text='<%# Eval("AcademicYear") %>' />
                        <asp:Label ID="lblEmpcodeS" runat="server" Visible="false" Text='<%# Eval("EmpCode") %>' />
                        <asp:Label ID="lblIsMasterLockTopicForTopicDate" runat="server" Visible="false" Text='<%# Eval("IsMasterLockTopicForTopicDate") %>' />
                        <asp:GridView ID="grdSyllabusModule" runat="server" Visible="false" AutoGenerateColumns="false" CssClass="table table-condensed"
                            OnRowCommand="grdSyllabusModule_RowCommand">
                            <Columns>
                                <asp:TemplateField HeaderText="Module">
                                    <ItemTemplate>
                                        <asp:Image ID="imgInternal" runat="server" ImageUrl="~/Images/down-arrow.png" />
                                        <asp:LinkButton ID="lnkModuleTopic" runat="server" CommandName="GetTopicName" CommandArgument='<%# Eval("ModulePara") %>'
                                            Text='<%# "Module " + Eval("ModuleNo") %>' />
                                        <asp:Label ID="lblModuleNameDisp" runat="server" Text='<%# Eval("ModuleName") %>' />
                                        <asp:Label ID="lblLastLabBatchModule" runat="server" Visible="false" Text='<%# Eval("LastLabBatch") %>' />
                                        <asp:LinkButton ID="lnkQueBank" runat="server" CommandName="GetQueBank" CommandArgument='<%# Eval("ModulePara") %>' Text="Question Bank" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Topics">
                                    <ItemTemplate>
                                        <asp:GridView ID="grdSyllabusTopic" runat="server" Visible="false" AutoGenerateColumns="false" CssClass="table table-condensed"
                                            OnRowDataBound="grdSyllabusTopic_RowDataBound" OnRowCommand="grdSyllabusTopic_RowCommand">
                                            <Columns>
                                                <asp:TemplateField HeaderText="Topic">
                                                    <ItemTemplate>
                                                        <%# Eval("TopicName") %>
                                                        <asp:Label ID="lblTopicId" runat="server" Visible="false" Text='<%# Eval("SyllabusTopicId") %>' />
                                                        <asp:Label ID="lblStreamIdT" runat="server" Visible="false" Text='<%# Eval("StreamId") %>' />
                                                        <asp:HiddenField ID="lblLabClm" runat="server" Value='<%# Eval("LabClm") %>' />
                                                    </ItemTemplate>
                                                </asp:TemplateField>
                                                <asp:TemplateField HeaderText="Dates">
                                                    <ItemTemplate>
                                                        <asp:UpdatePanel ID="upTopicDate" runat="server" UpdateMode="Conditional">
                                                            <ContentTemplate>
                                                                <asp:GridView ID="grdTopicDates" runat="server" AutoGenerateColumns="false" ShowFooter="true" DataKeyNames="SyllabusTopicId"
                                                                    CssClass="table table-condensed" OnRowDataBound="grdTopicDates_RowDataBound" OnRowCommand="grdTopicDates_RowCommand"
                                                                    OnRowEditing="grdTopicDates_RowEditing" OnRowCancelingEdit="grdTopicDates_RowCancelingEdit"
                                                                    OnRowUpdating="grdTopicDates_RowUpdating" OnRowDeleting="grdTopicDates_RowDeleting">
                                                                    <Columns>
                                                                        <asp:TemplateField HeaderText="No.">
                                                                            <ItemTemplate>
                                                                                <%# Container.DataItemIndex + 1 %>
                                                                                <asp:Label ID="lblFacultyWiseModuleTopicPlanningId" runat="server" Visible="false" Text='<%# Eval("FacultyWiseModuleTopicPlanningId") %>' />
                                                                            </ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <%# Container.DataItemIndex + 1 %>
                                                                                <asp:Label ID="lblTopicIdE" runat="server" Visible="false" Text='<%# Eval("SyllabusTopicId") %>' />
                                                                                <asp:Label ID="lblFacultyWiseModuleTopicPlanningIdE" runat="server" Visible="false" Text='<%# Eval("FacultyWiseModuleTopicPlanningId") %>' />
                                                                                <asp:Label ID="lblStreamIdTE" runat="server" Visible="false" Text='<%# Eval("StreamId") %>' />
                                                                                <asp:Label ID="lblClassIdE" runat="server" Visible="false" Text='<%# Eval("ClassId") %>' />
                                                                                <asp:Label ID="lblAcademicYearE" runat="server" Visible="false" Text='<%# Eval("AcademicYear") %>' />
                                                                                <asp:Label ID="lblSemesterIDE" runat="server" Visible="false" Text='<%# Eval("SemesterId") %>' />
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:HiddenField ID="hdnID" runat="server" />
                                                                                <asp:HiddenField ID="hdnStreamId" runat="server" />
                                                                                <asp:HiddenField ID="hdnClassId" runat="server" />
                                                                                <asp:HiddenField ID="hdnAcademicYearF" runat="server" />
                                                                                <asp:HiddenField ID="HFSemesterID" runat="server" />
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Planned Date">
                                                                            <ItemTemplate><%# Eval("PlanningDate") %></ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <asp:TextBox ID="txtPlanDateE" runat="server" Width="95" placeholder="dd/MM/yyyy" Text='<%# Eval("PlanningDate") %>' />
                                                                                <asp:RequiredFieldValidator ID="RqdToDateE" runat="server" ControlToValidate="txtPlanDateE" ErrorMessage="*" ForeColor="Red" />
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:TextBox ID="txtPlanDateF" runat="server" Width="95" placeholder="dd/MM/yyyy" />
                                                                                <asp:RequiredFieldValidator ID="RqdToDateF" runat="server" ControlToValidate="txtPlanDateF" ErrorMessage="*" ForeColor="Red" />
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Actual Date">
                                                                            <ItemTemplate><%# Eval("ActualDate") %></ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <asp:TextBox ID="txtActualDateE" runat="server" Width="95" placeholder="dd/MM/yyyy" Text='<%# Eval("ActualDate") %>' />
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:TextBox ID="txtActualDateF" runat="server" Width="95" placeholder="dd/MM/yyyy" />
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Lab Batch">
                                                                            <ItemTemplate><%# Eval("LabBatch") %></ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <asp:DropDownList ID="ETdrpLabBatch" runat="server">
                                                                                    <asp:ListItem Value="" Text="--" />
                                                                                    <asp:ListItem Value="B1" Text="B1" />
                                                                                    <asp:ListItem Value="B2" Text="B2" />
                                                                                    <asp:ListItem Value="B3" Text="B3" />
                                                                                </asp:DropDownList>
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:DropDownList ID="FTdrpLabBatch" runat="server">
                                                                                    <asp:ListItem Value="" Text="--" />
                                                                                    <asp:ListItem Value="B1" Text="B1" />
                                                                                    <asp:ListItem Value="B2" Text="B2" />
                                                                                    <asp:ListItem Value="B3" Text="B3" />
                                                                                </asp:DropDownList>
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Remarks">
                                                                            <ItemTemplate><%# Eval("Remarks") %></ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <asp:TextBox ID="txtRemarksE" runat="server" Text='<%# Eval("Remarks") %>' />
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:TextBox ID="txtRemarksF" runat="server" />
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Status">
                                                                            <ItemTemplate><%# Eval("VerifiedBy").ToString() == "" ? "Pending" : "Approved" %></ItemTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Head's Remarks">
                                                                            <ItemTemplate><%# Eval("VerifiedRemarks") %></ItemTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField>
                                                                            <ItemTemplate>
                                                                                <asp:LinkButton ID="btnEditTopicPlan" runat="server" CommandName="Edit" Text="Edit" />
                                                                            </ItemTemplate>
                                                                            <EditItemTemplate>
                                                                                <asp:LinkButton ID="btnUpdateTopicPlan" runat="server" CommandName="Update" Text="Update" />
                                                                                <asp:LinkButton ID="btnCancelTopicPlan" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                                                                            </EditItemTemplate>
                                                                            <FooterTemplate>
                                                                                <asp:LinkButton ID="btnInsertTopicPlan" runat="server" CommandName="AddTopicDates" Text="Add" />
                                                                            </FooterTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField>
                                                                            <ItemTemplate>
                                                                                <asp:LinkButton ID="btnDeleteTopicPlan" runat="server" CommandName="DeleteFacultyWiseModuleTopic" Text="Delete" CausesValidation="false"
                                                                                    CommandArgument='<%# Eval("FacultyWiseModuleTopicPlanningId") + ";" + Eval("StreamId") %>'
                                                                                    OnClientClick="return confirm('Delete this date?');" />
                                                                            </ItemTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField>
                                                                            <ItemTemplate>
                                                                                <asp:LinkButton ID="btnApprovePlan" runat="server" CommandName="ApprovePlan" Text="Approve" CausesValidation="false" />
                                                                            </ItemTemplate>
                                                                        </asp:TemplateField>
                                                                        <asp:TemplateField HeaderText="Verify Remarks">
                                                                            <ItemTemplate>
                                                                                <asp:TextBox ID="txtVerifyRemarks" runat="server" Text='<%# Eval("VerifiedRemarks") %>' />
                                                                            </ItemTemplate>
                                                                        </asp:TemplateField>
                                                                    </Columns>
                                                                </asp:GridView>
                                                            </ContentTemplate>
                                                        </asp:UpdatePanel>
                                                    </ItemTemplate>
                                                </asp:TemplateField>
                                            </Columns>
                                        </asp:GridView>
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Semester / Class / Year">
                    <ItemTemplate><%# Eval("SemesterId") %> / <%# Eval("ClassId") %> / <%# Eval("AcademicYear") %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Academic File">
                    <ItemTemplate>
                        <asp:ImageButton ID="imgbtnAcademicFile" runat="server" CommandName="ViewAcademicFile" ImageUrl="~/Images/AcademicFile.png" AlternateText="Academic File"
                            CommandArgument='<%# Eval("SubjectPara") + ";" + Eval("SyllabusId") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Lock">
                    <ItemTemplate>
                        <asp:Image ID="imgdivLock" runat="server" ImageUrl='<%# Eval("IsLock").ToString() == "1" ? "~/Images/LockNO.png" : "~/Images/unLockN.png" %>' />
                        <asp:LinkButton ID="lnkLock" runat="server" CommandName="LockUnlockSubject" Text="Lock / Unlock"
                            CommandArgument='<%# Eval("SubjectPara") + ";" + Eval("IsLock") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Assignment">
                    <ItemTemplate>
                        <asp:LinkButton ID="lnkAssiTuto" runat="server" CommandName="AssignTutoEnter" Text="Assignment / Tutorial"
                            CommandArgument='<%# Eval("SubjectPara") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </ContentTemplate>
</asp:UpdatePanel>

<div class="modal fade" id="mdldvPopupSerFeesData" tabindex="-1" role="dialog">
    <div class="modal-dialog modal-lg">
        <div class="modal-content">
            <asp:UpdatePanel ID="upnlFeesData" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div class="modal-header">
                        <asp:LinkButton ID="lnkCloseFeesSe" runat="server" CssClass="close" Text="&times;" OnClick="lnkCloseFeesSe_Click" />
                        <h4>Question Bank: <asp:Label ID="lblQue" runat="server" /></h4>
                    </div>
                    <div class="modal-body">
                        <asp:HiddenField ID="hfModuleIdQue" runat="server" />
                        <asp:HiddenField ID="hfAcademicYearQue" runat="server" />
                        <asp:HiddenField ID="hfStreamIdQue" runat="server" />
                        <asp:HiddenField ID="hfEmpCodeQue" runat="server" />
                        <asp:HiddenField ID="hfClassIdQue" runat="server" />
                        <asp:HiddenField ID="hfSemesterIdQue" runat="server" />
                        <asp:HiddenField ID="hfSubjectIdQue" runat="server" />
                        <asp:HiddenField ID="hfSubjectChapterQuestionAnswerIdQue" runat="server" Value="0" />
                        Question Type <asp:DropDownList ID="drpQuestionType" runat="server" CssClass="form-control" />
                        Title <asp:TextBox ID="txtQuestionTitle" runat="server" CssClass="form-control" />
                        Description <asp:TextBox ID="txtQueDescription" runat="server" TextMode="MultiLine" CssClass="form-control" />
                        Question File <ajaxToolkit:AsyncFileUpload ID="flu1Que" runat="server" OnUploadedComplete="flu1Que_UploadedComplete" />
                        <asp:HyperLink ID="lnkDownloadQue" runat="server" Text="Download Question File" Target="_blank" Visible="false" /><br />
                        Answer <asp:TextBox ID="txtAnswerDesc" runat="server" TextMode="MultiLine" CssClass="form-control" />
                        Answer File <ajaxToolkit:AsyncFileUpload ID="flu1Ans" runat="server" OnUploadedComplete="flu1Ans_UploadedComplete" />
                        <asp:HyperLink ID="lnkDownloadAns" runat="server" Text="Download Answer File" Target="_blank" Visible="false" /><br />
                        <asp:Button ID="btnSavePEOSub" runat="server" Text="Save" CssClass="btn btn-primary" OnClick="btnSavePEOSub_Click" />
                        <asp:Button ID="btnCancelPEOSub" runat="server" Text="Cancel" CssClass="btn btn-default" OnClick="btnCancelPEOSub_Click" />
                        <asp:Label ID="lblPEOMsgSub" runat="server" />
                        <asp:GridView ID="grdPnlQueBank" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed">
                            <Columns>
                                <asp:BoundField DataField="TypeName" HeaderText="Type" />
                                <asp:BoundField DataField="QuestionTitle" HeaderText="Question" />
                                <asp:TemplateField>
                                    <ItemTemplate>
                                        <asp:LinkButton ID="LnkSubjectChapterQuestionAnswerId" runat="server" Text="Edit" OnClick="LnkSubjectChapterQuestionAnswerId_Click"
                                            CommandArgument='<%# Eval("SubjectChapterQuestionAnswerId") %>' />
                                        <asp:LinkButton ID="LnkSubjectChapterQuestionAnswerIdDele" runat="server" Text="Delete" OnClick="LnkSubjectChapterQuestionAnswerIdDele_Click"
                                            CommandArgument='<%# Eval("SubjectChapterQuestionAnswerId") %>' OnClientClick="return confirm('Delete this question?');" />
                                    </ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <asp:GridView ID="grdQuestionPlannedCnt" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed">
                            <Columns>
                                <asp:BoundField DataField="TypeName" HeaderText="Question Type" />
                                <asp:BoundField DataField="MaxQuestion" HeaderText="Planned" />
                                <asp:BoundField DataField="EnteredQuestion" HeaderText="Entered" />
                            </Columns>
                        </asp:GridView>
                    </div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
    </div>
</div>

<div class="modal fade" id="mdldivSyllaBus" tabindex="-1" role="dialog">
    <div class="modal-dialog modal-lg">
        <div class="modal-content">
            <asp:UpdatePanel ID="UpPopUpSyllaBus" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div class="modal-header">
                        <asp:LinkButton ID="lnkCloseSyllabusDetail" runat="server" CssClass="close" Text="&times;" OnClick="lnkCloseSyllabusDetail_Click" />
                        <h4>Academic File (<span id="spnLectureType" runat="server"></span>)</h4>
                    </div>
                    <div class="modal-body">
                        <asp:HiddenField ID="hfSubjectIdAtt" runat="server" />
                        <asp:HiddenField ID="hfStreamIdAtt" runat="server" />
                        <asp:HiddenField ID="hfClassIdAtt" runat="server" />
                        <asp:HiddenField ID="hfSemIdAtt" runat="server" />
                        <asp:HiddenField ID="hfAcademicYearAtt" runat="server" />
                        <asp:HiddenField ID="hfEmpCode" runat="server" />
                        <asp:HiddenField ID="hfSyllabusId" runat="server" />
                        <h5>Exam Evaluation</h5>
                        <asp:DropDownList ID="drpExamTypeEval" runat="server" />
                        <asp:Button ID="btnViewMIDExamEvalution" runat="server" Text="View" CssClass="btn btn-default" OnClick="btnViewMIDExamEvalution_Click" />
                        <asp:HyperLink ID="hlAnswerPaper" runat="server" Target="_blank" />
                        <asp:HyperLink ID="hlQuestionPaper" runat="server" Target="_blank" />
                        <rsweb:ReportViewer ID="rptMIDSemPaperEvaluation" runat="server" />
                        <h5>NBA Syllabus Report</h5>
                        <asp:Button ID="btnViewPart1" runat="server" Text="Part 1" CssClass="btn btn-default" OnClick="btnViewPart1_Click" />
                        <asp:Button ID="btnViewPart2" runat="server" Text="Part 2" CssClass="btn btn-default" OnClick="btnViewPart2_Click" />
                        <asp:Button ID="btnFile" runat="server" Text="Course File" CssClass="btn btn-default" OnClick="btnFile_Click" />
                        <rsweb:ReportViewer ID="rptPart1" runat="server" />
                        <rsweb:ReportViewer ID="rptPart2" runat="server" />
                        <h5>Documents</h5>
                        <asp:DataList ID="dlSemesterWise" runat="server" OnItemDataBound="dlSemesterWise_ItemDataBound">
                            <ItemTemplate>
                                Semester <asp:Label ID="lblSemesterID" runat="server" Text='<%# Eval("SemesterID") %>' />,
                                <%# Eval("StreamName") %> (<asp:Label ID="lblStreamID" runat="server" Text='<%# Eval("StreamID") %>' />)
                                <asp:Label ID="lblSubjectID" runat="server" Visible="false" Text='<%# Eval("SubjectID") %>' />
                            </ItemTemplate>
                        </asp:DataList>
                        <asp:DataList ID="dlDocumentTypeDetailsEmp" runat="server" RepeatDirection="Horizontal" OnItemCommand="dlDocumentTypeDetailsEmp_ItemCommand">
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkDocumentType" runat="server" CommandArgument='<%# Eval("DocumentTypeID") %>' CssClass="btn btn-link">
                                    <asp:Label ID="lbDocumentTypeDetails" runat="server" Text='<%# Eval("DocumentTypeDetails") %>' />
                                </asp:LinkButton>
                            </ItemTemplate>
                        </asp:DataList>
                        <asp:Panel ID="divDocument" runat="server" Visible="false">
                            <span id="spnDisDocType" runat="server" style="display: none"></span>
                            <span id="spnDisSemester" runat="server" style="display: none"></span>
                            <span id="spnDisStream" runat="server" style="display: none"></span>
                            <asp:GridView ID="grdAcademicDocuments" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed"
                                OnRowDataBound="gridAcademicDocuments_OnRowDataBound" OnRowCommand="grdAcademicDocuments_RowCommand">
                                <Columns>
                                    <asp:TemplateField HeaderText="No."><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
                                    <asp:TemplateField HeaderText="File">
                                        <ItemTemplate>
                                            <asp:HyperLink ID="hlViewOrDownload" runat="server" Target="_blank" Text='<%# Eval("FileName") %>' />
                                        </ItemTemplate>
                                    </asp:TemplateField>
                                    <asp:BoundField DataField="Description" />
                                    <asp:TemplateField>
                                        <ItemTemplate>
                                            <asp:LinkButton ID="lnkMarkAsRead" runat="server" CommandName='<%# Eval("ReadStatus") %>' Text='<%# Eval("ReadStatus") %>'
                                                CommandArgument='<%# Eval("DocumentId") %>' />
                                            <asp:LinkButton ID="lnkDeleteDocument" runat="server" CommandName="Delete1" Text="Delete" CommandArgument='<%# Eval("DocumentId") %>'
                                                OnClientClick="return confirm('Delete this document?');" />
                                        </ItemTemplate>
                                    </asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </asp:Panel>
                    </div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
    </div>
</div>

<div class="modal fade" id="mdldivSyllaBusSummaryReport" tabindex="-1" role="dialog">
    <div class="modal-dialog modal-lg">
        <div class="modal-content">
            <asp:UpdatePanel ID="UpPopSummaryReport" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div class="modal-header">
                        <asp:LinkButton ID="lnkSyllabusSummaryReport" runat="server" CssClass="close" Text="&times;" OnClick="lnkSyllabusSummaryReport_Click" />
                        <h4>Syllabus Summary Report</h4>
                    </div>
                    <div class="modal-body">
                        <rsweb:ReportViewer ID="rptSyllabusSummary" runat="server" />
                    </div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
    </div>
</div>

<div class="modal fade" id="mdldvAssTutPopup" tabindex="-1" role="dialog">
    <div class="modal-dialog modal-lg">
        <div class="modal-content">
            <asp:UpdatePanel ID="uppnlAssTutMarks" runat="server" UpdateMode="Conditional">
                <ContentTemplate>
                    <div class="modal-header">
                        <asp:LinkButton ID="lnlSyllAssTutClose" runat="server" CssClass="close" Text="&times;" OnClick="lnlSyllAssTutClose_Click" />
                        <h4>Assignment / Tutorial: <asp:Label ID="lblPara" runat="server" /></h4>
                    </div>
                    <div class="modal-body">
                        <asp:RadioButtonList ID="rdoAssimentMarks" runat="server" RepeatDirection="Horizontal" AutoPostBack="true"
                            OnSelectedIndexChanged="rdoAssimentMarks_SelectedIndexChanged">
                            <asp:ListItem Value="A" Text="Assignments" />
                            <asp:ListItem Value="M" Text="Marks" />
                        </asp:RadioButtonList>
                        <iframe id="ifrmAssignment" runat="server" style="width: 100%; height: 400px; border: 0"></iframe>
                    </div>
                </ContentTemplate>
            </asp:UpdatePanel>
        </div>
    </div>
</div>
