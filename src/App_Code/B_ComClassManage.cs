/*
 * Reads and writes component classes in ZL_ComClassManage, one table holding top-level classes
 * (ParentID 0) and child classes whose ParentID is their parent's ClassID. Each query goes through
 * SqlHelper, and GetModel turns rows into M_ComClassManage objects. Largest order numbers are
 * found separately for top-level classes and for all children together. Deleting a top-level class
 * removes only its own row, and its children go through DeleteComChild with the same id.
 */
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model.Component;

namespace EvreTix.BLL.Component
{
    public class B_ComClassManage
    {
        /// <summary>顶级分类</summary>
        public DataTable GetComManageBLL()
        {
            return SqlHelper.GetTable("select * from ZL_ComClassManage where ParentID=0 order by OrderNum");
        }

        public DataTable GetComNodeList()
        {
            return GetComManageBLL();
        }

        /// <summary>子类</summary>
        public List<M_ComClassManage> GetComChild()
        {
            List<M_ComClassManage> list = new List<M_ComClassManage>();
            // Children of every parent come back in one list, sorted by OrderNum across parents
            // rather than grouped by parent.
            foreach (DataRow dr in SqlHelper.GetTable("select * from ZL_ComClassManage where ParentID<>0 order by OrderNum").Rows)
            {
                list.Add(GetModel(dr));
            }
            return list;
        }

        public M_ComClassManage GetComChildSelect(int id)
        {
            return GetComChildID(id);
        }

        /// <summary>按ID取分类，没有时为null</summary>
        public M_ComClassManage GetComChildID(int id)
        {
            DataTable dt = SqlHelper.GetTable("select * from ZL_ComClassManage where ClassID=@p0", id);
            // Only the first matching row is used, and a missing id gives null rather than an
            // exception.
            return dt.Rows.Count == 0 ? null : GetModel(dt.Rows[0]);
        }

        /// <summary>分类下的子类数</summary>
        public int GetParentCount(int id)
        {
            // count(*) always gives one row, so Rows[0] exists even for a class without children.
            return DataConverter.CLng(SqlHelper.GetTable("select count(*) from ZL_ComClassManage where ParentID=@p0", id).Rows[0][0]);
        }

        public int GetComManageMax()
        {
            // max over no rows is NULL, and CLng turns the DBNull into 0, so an empty table gives
            // 0.
            return DataConverter.CLng(SqlHelper.GetTable("select max(OrderNum) from ZL_ComClassManage where ParentID=0").Rows[0][0]);
        }

        public int GetComChildMax()
        {
            return DataConverter.CLng(SqlHelper.GetTable("select max(OrderNum) from ZL_ComClassManage where ParentID<>0").Rows[0][0]);
        }

        public bool ComParentInsert(M_ComClassManage mc)
        {
            // This changes the caller's object, which still holds ParentID 0 afterwards.
            mc.ParentID = 0;
            return ComChildInsert(mc);
        }

        /// <summary>添加分类，未填写的(无标题)不添加</summary>
        public bool ComChildInsert(M_ComClassManage mc)
        {
            // Only a null title is refused, so an empty string is still inserted.
            if (mc.ClassTitle == null) return false;
            return SqlHelper.Execute("insert into ZL_ComClassManage (ClassTitle,ParentID,OrderNum,explain) values (@p0,@p1,@p2,@p3)",
                mc.ClassTitle, mc.ParentID, mc.OrderNum, mc.explain) > 0;
        }

        public bool GetComClassUpdate(M_ComClassManage mc)
        {
            // Because ParentID is written too, this can move a child under another parent.
            return SqlHelper.Execute("update ZL_ComClassManage set ClassTitle=@p0,ParentID=@p1,OrderNum=@p2,explain=@p3 where ClassID=@p4",
                mc.ClassTitle, mc.ParentID, mc.OrderNum, mc.explain, mc.ClassID) > 0;
        }

        public bool DeleteComParent(int id)
        {
            // A child's id matches nothing here.
            return SqlHelper.Execute("delete from ZL_ComClassManage where ClassID=@p0 and ParentID=0", id) > 0;
        }

        /// <summary>删除分类下的所有子类</summary>
        public bool DeleteComChild(int id)
        {
            return SqlHelper.Execute("delete from ZL_ComClassManage where ParentID=@p0", id) > 0;
        }

        /// <summary>删除一个子类</summary>
        public bool DeleteComChildCh(int id)
        {
            return SqlHelper.Execute("delete from ZL_ComClassManage where ClassID=@p0 and ParentID<>0", id) > 0;
        }

        private static M_ComClassManage GetModel(DataRow dr)
        {
            M_ComClassManage mc = new M_ComClassManage();
            mc.ClassID = DataConverter.CLng(dr["ClassID"]);
            mc.ClassTitle = dr["ClassTitle"].ToString();
            mc.ParentID = DataConverter.CLng(dr["ParentID"]);
            mc.OrderNum = DataConverter.CLng(dr["OrderNum"]);
            mc.explain = dr["explain"].ToString();
            return mc;
        }
    }
}
