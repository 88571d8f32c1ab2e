using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// 内控主金额信息
    /// </summary>
    public class InnerControlReportMasterDto
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        public long IntentCustomerId { get; set; }

        /// <summary>
        /// 内控科目（本次总金额）
        /// </summary>
        public int InnerControlClassId { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string InnerControlClassName { get; set; }
        /// <summary>
        /// 计算金额（预算中计算）
        /// </summary>
        [Display(Name = "计算金额（预算中计算）")]
        public decimal CalcAmount { get; set; }

        /// <summary>
        /// 调整金额（对账单中可调整）
        /// </summary>
        [Display(Name = "调整金额（对账单中可调整）")]
        public decimal AdjustAmount { get; set; }

        /// <summary>
        /// 补款申请总金额
        /// </summary>
        [Display(Name = "补款申请总金额")]
        public decimal AppliedAmount { get; set; }

        /// <summary>
        /// 变更金额（预算调整时产生的变化）
        /// </summary>
        [Display(Name = "变更金额（预算调整时产生的变化）")]
        public decimal ChangeAmount { get; set; }

        /// <summary>
        /// 内控总金额
        /// </summary>
        [Display(Name = "内控总金额")]
        public decimal InnerControlAmount { get; set; }

        /// <summary>
        /// 内控归属类型 0临时事项 1 同步事项  
        /// </summary>
        public InnerControlReportMasterType Type { get; set; }

        /// <summary>
        /// 内控科目明细
        /// </summary>
        public List<InnerControlReportDetailDto> Details { get; set; }        
    }
}
