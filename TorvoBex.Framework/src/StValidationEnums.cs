/*
 * Enumerations for validation: the kind of rule, the operators a condition rule can use, and a
 * two-valued yes/no flag.
 */
namespace TorvoBex.Framework
{
    /// <summary>
    /// 验证类型
    /// </summary>
    public enum StValidationType
    {
        None,
        Condition,
        IsRequired,
        Regex
    }

    /// <summary>
    /// 条件验证的操作符
    /// </summary>
    public enum StConditionOperator
    {
        等于,
        不等于,
        在值1与值2之间,
        不在值1与值2之间,
        大于,
        大于等于,
        小于,
        小于等于,
        开始于,
        结束于,
        相似,
        不相似,
        包含,
        不包含,
        为空,
        不为空,
        所有,
        一个也没有
    }

    public enum BoolEnum
    {
        /// <summary>
        /// Listed first, so default(BoolEnum) is 是.
        /// </summary>
        是,
        否
    }
}
