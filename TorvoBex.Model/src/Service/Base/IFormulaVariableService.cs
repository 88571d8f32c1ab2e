/*
 * Service contract that returns a decimal formula variable value for a given organization and
 * intent customer.
 */
namespace TorvoBex.Service.Base
{
    public interface IFormulaVariableService
    {
        /// <summary>
        /// 公式变量的值(按机构、变量名、意向客户与专项编码)
        /// </summary>
        decimal GetFormulaVariableValue(string orgCode, string name, long intentCustomerId, string specialCode);
    }
}
