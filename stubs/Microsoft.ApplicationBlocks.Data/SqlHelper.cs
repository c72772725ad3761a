// Stand-in for the Data Access Application Block's SqlHelper (Microsoft.ApplicationBlocks.Data).
// Every call runs on MariaDB through MySqlConnector, with the SqlConnection's own connection
// string and the parameters by name. SQL Server's "Db..proc" names and the text command
// "exec proc args" are carried over to MariaDB's forms; nothing else is rewritten.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySqlConnector;

public sealed class SqlHelper
{
    private SqlHelper() { }

    public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
    {
        using (MySqlConnection con = new MySqlConnection(connection.ConnectionString))
        using (MySqlCommand cmd = CreateCommand(con, commandType, commandText, commandParameters))
        {
            DataSet ds = new DataSet();
            new MySqlDataAdapter(cmd).Fill(ds);
            return ds;
        }
    }

    public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
    {
        using (MySqlConnection con = new MySqlConnection(connection.ConnectionString))
        using (MySqlCommand cmd = CreateCommand(con, commandType, commandText, commandParameters))
        {
            return cmd.ExecuteScalar();
        }
    }

    public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
    {
        using (MySqlConnection con = new MySqlConnection(connection.ConnectionString))
        using (MySqlCommand cmd = CreateCommand(con, commandType, commandText, commandParameters))
        {
            return cmd.ExecuteNonQuery();
        }
    }

    private static MySqlCommand CreateCommand(MySqlConnection con, CommandType commandType, string commandText, SqlParameter[] commandParameters)
    {
        string text = commandText.Replace("..", ".");
        if (commandType == CommandType.Text)
        {
            text = Regex.Replace(text, @"^\s*exec\s+(\S+)\s*(.*?)\s*$", "CALL $1($2)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        }

        con.Open();
        MySqlCommand cmd = new MySqlCommand(text, con);
        cmd.CommandType = commandType;
        if (commandType == CommandType.StoredProcedure)
        {
            // A parameter that the caller leaves out takes NULL, as an optional parameter of SQL Server's would.
            MySqlCommandBuilder.DeriveParameters(cmd);
            foreach (MySqlParameter p in cmd.Parameters)
            {
                p.Value = DBNull.Value;
            }
        }
        if (commandParameters != null)
        {
            foreach (SqlParameter p in commandParameters)
            {
                if (commandType == CommandType.StoredProcedure)
                {
                    cmd.Parameters[p.ParameterName].Value = p.Value;
                }
                else
                {
                    cmd.Parameters.AddWithValue(p.ParameterName, p.Value);
                }
            }
        }
        return cmd;
    }
}
