using TorvoBex.Model;

namespace TorvoBex.DTO
{
    /// <summary>
    /// 分页信息变更
    /// </summary>
    public delegate void PageInfoChanged(PagerInfo info);
}
