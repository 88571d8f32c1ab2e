/*
 * Supplies required-field rules to the client, looked up by a category key and returned as a view
 * DTO.
 */
using TorvoBex.DTO.Sys;

namespace TorvoBex.Service.Sys
{
    public interface IRequiredFieldService
    {
        /// <summary>
        /// 当前机构的必填分类及其字段规则
        /// </summary>
        RequiredCategoryViewDto GetRequiredCategory(string categoryKey);
    }
}
