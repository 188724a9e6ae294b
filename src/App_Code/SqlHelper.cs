/*
 * Every call opens its own SQLite connection on the file under App_Data and disposes it before
 * returning, so no connection is shared between calls.
 */
using System.Data;
using System.IO;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace EvreTix.BLL
{
    /// <summary>SQLite数据库访问，参数依次为@p0、@p1…；首次使用时按App_Data/schema.sql建立库中没有的表</summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this is set before
        /// the schema script runs.
        /// </summary>
        private static readonly string connection = "Data Source=" + HostingEnvironment.MapPath("~/App_Data/EvreTix.db");

        static SqlHelper()
        {
            Execute(File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/schema.sql")));
        }

        private static SqliteCommand Command(string sql, object[] args)
        {
            SqliteConnection conn = new SqliteConnection(connection);
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
                // Names come from array position, so the order of args decides which placeholder
                // each value fills.
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }

        public static DataTable GetTable(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                DataTable dt = new DataTable();
                // Load reads the whole result before the connection is disposed.
                dt.Load(cmd.ExecuteReader());
                return dt;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteCommand cmd = Command(sql, args))
            using (cmd.Connection)
            {
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
