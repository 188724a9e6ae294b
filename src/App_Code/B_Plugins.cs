/*
 * Loads, adds, edits and deletes components in ZL_Plugins through SqlHelper. The batch delete and
 * the status change take a comma-separated id list. InList turns that list into numbered
 * parameters placed after any fixed ones, so SqlHelper's position-based @p names line up with the
 * values. An empty list makes both return false without running a query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model.Component;

namespace EvreTix.BLL.Component
{
    public class B_Plugins
    {
        public M_Plugins GetModel(int id)
        {
            DataTable dt = SqlHelper.GetTable("select * from ZL_Plugins where Id=@p0", id);
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            M_Plugins mp = new M_Plugins();
            mp.Id = DataConverter.CLng(dr["Id"]);
            mp.Uid = DataConverter.CLng(dr["Uid"]);
            mp.Title = dr["Title"].ToString();
            mp.Url = dr["Url"].ToString();
            mp.Icon = dr["Icon"].ToString();
            // UpdateTime must hold a date, because Convert.ToDateTime throws on a DBNull column,
            // unlike the CLng reads that give 0.
            mp.UpdateTime = Convert.ToDateTime(dr["UpdateTime"]);
            mp.Status = DataConverter.CLng(dr["Status"]);
            return mp;
        }

        public bool Add(M_Plugins mp)
        {
            return SqlHelper.Execute("insert into ZL_Plugins (Uid,Title,Url,Icon,UpdateTime,Status) values (@p0,@p1,@p2,@p3,@p4,@p5)",
                mp.Uid, mp.Title, mp.Url, mp.Icon, mp.UpdateTime, mp.Status) > 0;
        }

        public bool Update(M_Plugins mp)
        {
            return SqlHelper.Execute("update ZL_Plugins set Uid=@p0,Title=@p1,Url=@p2,Icon=@p3,UpdateTime=@p4,Status=@p5 where Id=@p6",
                mp.Uid, mp.Title, mp.Url, mp.Icon, mp.UpdateTime, mp.Status, mp.Id) > 0;
        }

        public bool Del(int id)
        {
            return SqlHelper.Execute("delete from ZL_Plugins where Id=@p0", id) > 0;
        }

        /// <summary>删除ID列表(如" 3,5 ")中的组件</summary>
        public bool Del(string ids)
        {
            List<object> args = new List<object>();
            string list = InList(ids, args);
            return list != "" && SqlHelper.Execute("delete from ZL_Plugins where Id in (" + list + ")", args.ToArray()) > 0;
        }

        public bool UpdateStatus(int status, string ids)
        {
            List<object> args = new List<object>();
            args.Add(status);
            string list = InList(ids, args);
            // status takes @p0, so ids start at @p1: status 0 with "4,7" gives "@p1,@p2" and args
            // [0, 4, 7].
            return list != "" && SqlHelper.Execute("update ZL_Plugins set Status=@p0 where Id in (" + list + ")", args.ToArray()) > 0;
        }

        public DataTable GetTable(string where)
        {
            return SqlHelper.GetTable("select * from ZL_Plugins c where " + where);
        }

        /// <summary>ID列表转为参数列表"@p1,@p2"，各ID加入args</summary>
        private static string InList(string ids, List<object> args)
        {
            string list = "";
            foreach (string id in ids.Split(','))
            {
                // Blank entries, as from ",5," or a trailing comma, are skipped without taking a
                // parameter number.
                if (id.Trim() == "") continue;
                list += ",@p" + args.Count;
                // CLng accepts surrounding spaces, so " 3" gives 3, while a non-numeric entry
                // becomes 0 and still takes a parameter. ids must not be null.
                args.Add(DataConverter.CLng(id));
            }
            return list.TrimStart(',');
        }
    }
}
