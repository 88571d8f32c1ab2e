namespace TorvoBex.Framework
{
    /// <summary>
    /// 窗体的编辑模式
    /// </summary>
    public enum HandleMode
    {
        /// <summary>
        /// 新增
        /// </summary>
        Add,
        /// <summary>
        /// 修改
        /// </summary>
        Modify,
        /// <summary>
        /// 查看（只读）
        /// </summary>
        View
    }
}
