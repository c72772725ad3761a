/*
 * Wraps the campus database's academic-document procedures: searching documents, recording a
 * user's action on a document, and deleting a document. Both search methods lead into
 * ReturanDatatable, which sends ten named parameters to procGetAcademicDocuments and returns the
 * first result table. The two search variants differ only in argument order, and both always send
 * an empty UserType. Every call goes through SqlHelper with the instance's conCampus connection.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public class StudentDocument
{
    SqlConnection conCampus = new SqlConnection(ConfigurationManager.ConnectionStrings["MELSARIXCampusConnectionString"].ToString());

    /// <summary>
    /// This method takes SemesterId before ClassId and AcademicYear early, then reorders them into
    /// ReturanDatatable's order. Passing arguments in the wrong one of the two positional orders
    /// would silently swap the ids.
    /// </summary>
    public DataTable ReturanSearchDatatable(string StreamId, string SemesterId, string ClassId, string SubjectId, string AcademicYear, string DocumentTypeId, string EmpCode, string LectureType, string QueryType)
    {
        return ReturanDatatable(StreamId, ClassId, SemesterId, SubjectId, DocumentTypeId, EmpCode, QueryType, LectureType, AcademicYear, "");
    }

    public DataTable ReturanSearch1Datatable(string StreamId, string ClassId, string SemesterId, string SubjectId, string DocumentTypeId, string EmpCode, string QueryType, string LectureType, string AcademicYear)
    {
        return ReturanDatatable(StreamId, ClassId, SemesterId, SubjectId, DocumentTypeId, EmpCode, QueryType, LectureType, AcademicYear, "");
    }

    public DataTable ReturanDatatable(string StreamId, string ClassId, string SemesterId, string SubjectId, string DocumentTypeId, string EmpCode, string QueryType, string LectureType, string AcademicYear, string UserType)
    {
        SqlParameter[] aparam = new SqlParameter[10];
        aparam[0] = new SqlParameter("@StreamId", StreamId);
        aparam[1] = new SqlParameter("@ClassId", ClassId);
        aparam[2] = new SqlParameter("@SemesterId", SemesterId);
        aparam[3] = new SqlParameter("@SubjectId", SubjectId);
        aparam[4] = new SqlParameter("@DocumentTypeId", DocumentTypeId);
        aparam[5] = new SqlParameter("@EmpCode", EmpCode);
        aparam[6] = new SqlParameter("@QueryType", QueryType);
        aparam[7] = new SqlParameter("@LectureType", LectureType);
        aparam[8] = new SqlParameter("@AcademicYear", AcademicYear);
        aparam[9] = new SqlParameter("@UserType", UserType);

        // Tables[0] throws if the procedure returns no result set, while a result set with zero
        // rows still gives an empty table.
        return SqlHelper.ExecuteDataset(conCampus, CommandType.StoredProcedure, "procGetAcademicDocuments", aparam).Tables[0];
    }

    public int InsertMarkAsReadDoc(string DocumentId, string EmpCode, string ActionType, string LoginType)
    {
        SqlParameter[] aparam = new SqlParameter[4];
        aparam[0] = new SqlParameter("@DocumentId", DocumentId);
        aparam[1] = new SqlParameter("@EmpCode", EmpCode);
        aparam[2] = new SqlParameter("@ActionType", ActionType);
        aparam[3] = new SqlParameter("@LoginType", LoginType);

        // Returns the rows-affected count that the command reports, so callers can test it for
        // zero.
        return SqlHelper.ExecuteNonQuery(conCampus, CommandType.StoredProcedure, "procInsertMarkAsReadDoc", aparam);
    }

    public int DeleteAcademicDocument(string DocumentId)
    {
        return SqlHelper.ExecuteNonQuery(conCampus, CommandType.StoredProcedure, "procDeleteAcademicDocument", new SqlParameter("@DocumentId", DocumentId));
    }
}
