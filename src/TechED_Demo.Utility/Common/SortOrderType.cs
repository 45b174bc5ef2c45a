namespace TechED_Demo.Utility
{
    /// <summary>
    /// SortOrderType
    /// 排序类型枚举
    /// </summary>
    public enum SortOrderType
    {
        /// <summary>
        /// ASC
        /// asc 升序（默认）
        /// </summary>
        ASC = 0,
        /// <summary>
        /// DESC
        /// desc 降序
        /// </summary>
        DESC = 1
    }

}
