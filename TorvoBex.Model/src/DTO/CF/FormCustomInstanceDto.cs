using System.Data;

namespace TorvoBex.DTO.CF
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    ///     客户表单实例传输对象.
    /// </summary>
    public class FormCustomInstanceDto
    {
        /// <summary>
        /// 表单定义
        /// </summary>
        public FormDefineCreateOrUpdateDto FormDefine { get; set; }

        /// <summary>
        /// 主表数据
        /// </summary>
        public DataTable MasterTable { get; set; }

        /// <summary>
        /// 明细数据
        /// </summary>
        public DataTable DetailsTable { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long IntentCustomerId { get; set; }
    }
}
