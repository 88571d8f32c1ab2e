/*
 * Lists the kinds of value an input dialog can ask the user to enter.
 */
namespace TorvoBex.Framework
{
    /// <summary>
    /// 输入对话框的输入类型
    /// </summary>
    public enum InputType
    {
        String,
        Numeric,
        IntNumeric,
        Date,
        Time,
        DateTime
    }
}
