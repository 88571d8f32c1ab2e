using TorvoBex.Model;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.WF
{
    /// <summary>
    /// 流程实例数据 数据传输对象
    /// </summary>
    public class WorkFlowInstanceDataClientDto : DtoBase
    {

        /// <summary>
        /// 数据ID
        /// </summary>
        [Display(Name = "数据ID")]
        public long WorkFlowInstanceDataId { get; set; }

        /// <summary>
        /// 流程实例编号
        /// </summary>
        [Display(Name = "流程实例编号")]
        public long WorkFlowInstanceId { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [Display(Name = "名称")]
        [StringLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        [Display(Name = "值")]
        public string Value { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [Display(Name = "标题")]
        [StringLength(256)]
        public string Caption { get; set; }

    }
}
