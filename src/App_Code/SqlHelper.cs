using System.Data;
using System.IO;
using System.Web.Hosting;
using Mono.Data.Sqlite;

namespace EvreTix.BLL
{
    /// <summary>SQLite数据库访问，参数依次为@p0、@p1…；库文件不存在时按App_Data/schema.sql建立</summary>
    public static class SqlHelper
    {
        private static SqliteCommand Command(string sql, object[] args)
        {
            string dbFile = HostingEnvironment.MapPath("~/App_Data/EvreTix.db");
            bool isNew = !File.Exists(dbFile);
            SqliteConnection conn = new SqliteConnection("Data Source=" + dbFile);
            conn.Open();
            if (isNew)
            {
                using (SqliteCommand create = new SqliteCommand(File.ReadAllText(HostingEnvironment.MapPath("~/App_Data/schema.sql")), conn))
                {
                    create.ExecuteNonQuery();
                }
            }
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
            {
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
