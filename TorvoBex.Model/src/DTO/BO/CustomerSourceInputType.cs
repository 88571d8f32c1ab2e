namespace TorvoBex.DTO.BO
{
    /// <summary>
    /// 客户来源录入类型
    /// </summary>
    public enum CustomerSourceInputType
    {
        /// <summary>
        /// Values are explicit integers; renumbering changes what each number means.
        /// </summary>
        ConvertRate = 0,//转化成本
        FormDead=1,//立项死单
        SourceRate = 2//客户占比
    }
}
