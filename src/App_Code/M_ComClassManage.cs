/*
 * Holds one ZL_ComClassManage row, with property names matching the columns B_ComClassManage reads
 * and writes.
 */
namespace EvreTix.Model.Component
{
    /// <summary>组件分类，ParentID为0的是顶级分类，其余是其下的子类</summary>
    public class M_ComClassManage
    {
        public int ClassID { get; set; }
        public string ClassTitle { get; set; }
        public int ParentID { get; set; }
        public int OrderNum { get; set; }
        public string explain { get; set; }
    }
}
