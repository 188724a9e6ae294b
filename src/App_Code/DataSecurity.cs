/*
 * Names come from a new Guid as 32 hex digits without hyphens.
 */
using System;

namespace EvreTix.Common
{
    public class DataSecurity
    {
        /// <summary>随机文件名(不含扩展名)</summary>
        public static string MakeFileRndName()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
