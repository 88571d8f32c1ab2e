using System;
using System.Collections.Generic;

namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// BudgetListId is a string while the other ids are long. InnerControlClassId and SupplyId are
    /// nullable, so null marks a missing link and is distinct from 0.
    /// </summary>
    public class MaterialMeasurePCViewDTO
    {
        public long MeasureId { get; set; }

        public long ChooseDetailId { get; set; }

        public string BudgetListId { get; set; }

        public long? InnerControlClassId { get; set; }

        /// <summary>
        /// 材料ID
        /// </summary>
        public long MaterialId { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public long? SupplyId { get; set; }

        public string SupplyName { get; set; }

        public string SupplyCode { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long IntentCustomerId { get; set; }

        public string CustomerNo { get; set; }

        public string CustomerName { get; set; }

        public string DecorationFullAddress { get; set; }

        /// <summary>
        /// 材料编码
        /// </summary>
        public string MaterialCode { get; set; }

        /// <summary>
        /// 材料名称
        /// </summary>
        public string MaterialName { get; set; }

        /// <summary>
        /// 材料规格
        /// </summary>
        public string MaterialSpec { get; set; }

        /// <summary>
        /// 材料单位
        /// </summary>
        public string MaterialUnit { get; set; }

        /// <summary>
        /// 测量状态:0(已新增),1(已确认提交给供应商),2(供应商已应答),-1(供应商无此材料),-2(供应商自行取消),3(已修改测量单),-3(已取消),11(已保存未提交),21(已提交未应答)
        /// </summary>
        public int MeasureState { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string FileRefererId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? EditDate { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string EditUserName { get; set; }
        /// <summary>
        /// 测量备注
        /// </summary>
        public string MeasureRemark { get; set; }
        /// <summary>
        /// 测量时间
        /// </summary>
        public DateTime? MeasureDate { get; set; }
        /// <summary>
        /// 供应商响应时间
        /// </summary>
        public DateTime? SupplyConfirmDate { get; set; }
        /// <summary>
        /// Nullable, like the other time stamps, so null means the event has not happened.
        /// </summary>
        public DateTime? SupplyRejectDate { get; set; }
        /// <summary>
        /// Paired with SupplyRejectDate, kept apart from RejectReason.
        /// </summary>
        public string SupplyRejectReason { get; set; }
        /// <summary>
        /// 确认时间
        /// </summary>
        public DateTime? ConfirmDate { get; set; }
        /// <summary>
        /// 确认人
        /// </summary>
        public string ConfirmUserName { get; set; }
        /// <summary>
        /// 拒绝时间
        /// </summary>
        public DateTime? RejectDate { get; set; }
        /// <summary>
        /// 拒绝人
        /// </summary>
        public string RejectUserName { get; set; }
        /// <summary>
        /// 拒绝原因
        /// </summary>
        public string RejectReason { get; set; }

        /// <summary>
        /// 附件ID
        /// </summary>
        public string MeasureFileRefererId { get; set; }

        /// <summary>
        /// Holds the detail lines, each carrying this MeasureId. It may be null when no lines were
        /// loaded.
        /// </summary>
        public List<MaterialMeasureDetailPCViewDTO> MaterialMeasureDetailPCViewDTOList { get; set; }
    }
}
