using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// 供应商导入
    /// </summary>
    public class SupplyImportDTO 
    {
        /// <summary>
        /// 供应商类别ID
        /// </summary>
        public long SupplyClassId { get; set; }

        /// <summary>
        /// 供应商类别名称
        /// </summary>
        public string SupplyClassName { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Display(Name = "名称")]
        [StringLength(64)]
        public string SupplyName { get; set; }
        /// <summary>
        /// 助记码
        /// </summary>
        [StringLength(64)]
        [Display(Name = "助记码")]
        public string Help { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        [Display(Name = "地址")]
        [StringLength(100)]
        public string Address { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        [StringLength(20)]
        [Display(Name = "负责人")]
        public string HeadPerson { get; set; }
        /// <summary>
        /// 负责人电话
        /// </summary>
        [StringLength(20)]
        [Display(Name = "负责人电话")]
        public string HeadPersonPhone { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        public string ErrorDisCript { get; set; }

        /// <summary>
        /// 供应商类别错误类型(供应商类别名称重复，供应商类别名称不存在，供应商类别名称正常 ) 0,1,2
        /// </summary>
        public int ClassErrorType { get; set; }
    }
}
