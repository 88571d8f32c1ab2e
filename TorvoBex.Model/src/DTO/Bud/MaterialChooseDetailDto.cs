using System.ComponentModel.DataAnnotations;


namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// BudgetMaterialChoose AllEntityClient(DTO)
    /// </summary>
    public class MaterialChooseDetailDto : DtoBase
    {
        public MaterialChooseDetailDto()
        {
            // UpgradeName starts as an empty string rather than null.
            this.UpgradeName = "";
        }
        /// <summary>
        /// 选择ID
        /// </summary>
        [Display(Name = "选择ID")]
        public long ChooseId { get; set; }

        /// <summary>
        /// 客户选材主表ID
        /// </summary>
        public long ChooseMasterId { get; set; }
        /// <summary>
        /// 选材模板区域ID
        /// </summary>
        public long ChooseAreaId { get; set; }

        /// <summary>
        /// 是否已引用
        /// </summary>		
        [Display(Name = "是否已引用")]
        public bool IsReferer { get; set; }

        /// <summary>
        /// 预算明细ID
        /// </summary>		
        [Display(Name = "预算明细ID")]
        public long BudgetDetailId { get; set; }

        /// <summary>
        /// 材料ID
        /// </summary>		
        [Display(Name = "材料ID")]
        public long? MaterialId { get; set; }

        /// <summary>
        /// 材料编号
        /// </summary>		
        [Required()]
        [Display(Name = "材料编号")]
        public string MaterialCode { get; set; }

        /// <summary>
        /// 材料名称
        /// </summary>		
        [Required()]
        [Display(Name = "材料名称")]
        public string MaterialName { get; set; }

        /// <summary>
        /// 材料规格
        /// </summary>		
        [Required()]
        [Display(Name = "材料规格")]
        public string MaterialSpec { get; set; }

        /// <summary>
        /// 材料单位
        /// </summary>		
        [Required()]
        [Display(Name = "材料单位")]
        public string MaterialUnit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>		
        [Display(Name = "数量")]
        public decimal Num { get; set; }

        /// <summary>
        /// 材料单价
        /// </summary>		
        [Display(Name = "材料单价")]
        public decimal MaterialPrice { get; set; }

        /// <summary>
        /// 所使用价格名称
        /// </summary>		
        [Display(Name = "所使用价格名称")]
        public string UsePriceName { get; set; }



        /// <summary>
        /// 备注
        /// </summary>		
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 区域
        /// </summary>		
        [Required()]
        [Display(Name = "区域")]
        public string Area { get; set; }
        /// <summary>
        /// 是否能修改单价
        /// </summary>		
        [Display(Name = "是否能修改单价")]
        public bool IsCanEditPrice { get; set; }


        /// <summary>
        /// 特项编码
        /// </summary>		
        public string SpecialCode { get; set; }


        /// <summary>
        /// 	合约单价
        /// </summary>		
        public decimal ContractPrice { get; set; }

        /// <summary>
        /// 材料描述
        /// </summary>		
        public string MaterialRemark { get; set; }

        /// <summary>
        /// 图片
        /// </summary>		
        public string MaterialPicture { get; set; }
        /// <summary>
        /// 是否升级项
        /// </summary>		
        [Display(Name = "是否升级项")]
        public bool IsUpgraded { get; set; }

        /// <summary>
        /// 升级价
        /// </summary>		
        [Display(Name = "升级价")]
        public decimal UpgradePrice { get; set; }

        /// <summary>
        /// 升级名称
        /// </summary>		
        [Display(Name = "升级名称")]
        public string UpgradeName { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>		
        [Display(Name = "是否删除")]
        public bool IsDelete { get; set; }
        /// <summary>
        ///品牌
        /// </summary>
        [Display(Name = "品牌")]
        public string SourceBrandCategory { get; set; }
        /// <summary>
        /// 是否计价
        /// </summary>		
        [Display(Name = "是否计价")]
        public bool IsValuation { get; set; }
        /// <summary>
        /// 修改状态 0 无修改 1 替换 2 新增 3删除
        /// </summary>		
        [Display(Name = "修改状态 0 无修改 1 替换 2 新增 3删除")]
        public int ModifyStatus { 
            get{

                // Deletion takes precedence over every other state.
                if (this.IsDelete)
                {
                    return 3;
                }
                else
                {
                    // State defaults to 0 (saved), not -1. A new object with BudgetDetailId above
                    // 0 therefore reports 1 unless State is set to -1.
                    if (BudgetDetailId > 0 && this.State == -1)
                    {
                        return 0;
                    }
                    else if (BudgetDetailId > 0 && this.State != -1)
                    {
                        return 1;
                    }
                    else if (BudgetDetailId == 0)
                    {
                        // Negative ids fall through to the final branch and report 0.
                        return 2;
                    }
                    else { return 0; }
                }
               
            } }


        /// <summary>
        /// 标配量
        /// </summary>
        [Display(Name = "标配量")]
        public decimal StandardNum { get; set; }


        /// <summary>
        /// 金额
        /// </summary>
        [Display(Name = "金额")]
        public decimal Amount
        {
            get
            {
                // The standard quantity is priced at UpgradePrice and the excess at MaterialPrice.
                // For example, StandardNum 10 × 5 + (12 − 10) × 80 = 210. If Num is below
                // StandardNum, the second term is negative.
                return this.StandardNum * this.UpgradePrice + (this.Num - this.StandardNum) * this.MaterialPrice;
            }
        }


        /// <summary>
        /// 序号
        /// </summary>
        [Display(Name = "序号")]
        public int SortId { get; set; }


        /// <summary>
        /// 材料状态(-1-未选材 0-已保存1-已确认)
        /// </summary>
        [Display(Name = "材料状态(-1-未选材 0-已保存1-已确认)")]
        public int State { get; set; }

    }

}
