using System;

namespace Bravilia.Utilities
{
    public static class ReportDataVerifyHelper
    {
        // The branches, in the order of their region codes AR01, AR02, ...
        private static readonly string[] areas =
        {
            "杭州", "南京", "福州", "济南", "合肥", "上海", "南昌", "长沙", "长春", "郑州", "北京", "武汉", "沈阳", "成都",
            "广州", "云南", "天津", "三明", "西安", "重庆", "南宁", "青岛", "深圳", "衢州", "上饶"
        };

        /// <summary>
        /// The region code of a branch named in Chinese ("杭州" gives "AR01"); empty for any other name.
        /// </summary>
        public static string GetAreaRegionByName(string areaName)
        {
            int index = Array.IndexOf(areas, areaName);
            return index < 0 ? string.Empty : "AR" + (index + 1).ToString("00");
        }
    }
}
