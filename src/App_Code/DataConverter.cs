/*
 * Converts without throwing: "12" gives 12, while null, DBNull and "1.5" give 0.
 */
using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        /// <summary>转为整数，空值或非数字为0</summary>
        public static int CLng(object input)
        {
            int result;
            int.TryParse(Convert.ToString(input), out result);
            return result;
        }
    }
}
