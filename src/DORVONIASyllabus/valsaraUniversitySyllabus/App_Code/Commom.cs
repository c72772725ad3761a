/*
 * Checks whether an employee holds a right on a menu by running procGetUserRights on the campus
 * database with the three values, and treats any result above zero as granted.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

public class Commom
{
    SqlConnection conCampus = new SqlConnection(ConfigurationManager.ConnectionStrings["MELSARIXCampusConnectionString"].ToString());

    public bool UserRights(int MenuId, int RightId, string EmpCode)
    {
        SqlParameter[] aparam = new SqlParameter[3];
        aparam[0] = new SqlParameter("@MenuId", MenuId);
        aparam[1] = new SqlParameter("@RightId", RightId);
        aparam[2] = new SqlParameter("@EmpCode", EmpCode);

        // Convert.ToInt32 turns a null result (no row) into 0, which denies the right; a result of
        // 2 grants it.
        return Convert.ToInt32(SqlHelper.ExecuteScalar(conCampus, CommandType.StoredProcedure, "MELSARIXCampus..procGetUserRights", aparam)) > 0;
    }
}
