/*
 * Holds one ZL_Plugins row; B_Plugins writes every property but Id, which only selects the row on
 * update.
 */
using System;

namespace EvreTix.Model.Component
{
    /// <summary>组件(插件)</summary>
    public class M_Plugins
    {
        public int Id { get; set; }
        public int Uid { get; set; }
        public string Title { get; set; }
        public string Url { get; set; }
        public string Icon { get; set; }
        public DateTime UpdateTime { get; set; }
        public int Status { get; set; }
    }
}
