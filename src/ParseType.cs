namespace PELDEBEX.Library.AddressParser
{
    /// <summary>
    /// 解析类型
    /// </summary>
    public enum ParseType
    {
        /// <summary>
        /// 全部小写
        /// </summary>
        AllLowerCase,

        /// <summary>
        /// 全部大写
        /// </summary>
        AllUpperCase,

        /// <summary>
        /// 仅首字母大写
        /// </summary>
        TitleCase
    }
}
