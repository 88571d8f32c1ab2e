/*
 * Holds one material row for an import. Next to the material data it keeps a validity flag and an
 * error message, so each row carries its own check result. The data covers the class, name, spec,
 * unit, several named prices and twenty numbered ones, supplier, stock, purchase and sale units
 * with their conversion rates, ten package flags, brand and inner-control links. StringLength caps
 * apply to the text fields during validation.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO
{ 
    /// <summary>
    /// Value-type fields start at zero or false. So an unset BuyToStockRate, SaleToStockRate or
    /// price is 0, and every flag is false. MaterialClassID, SupplyId, StockId, MaterialBrandId and
    /// InnerControlClassId are nullable, so "not given" can be told apart from an id of zero.
    /// </summary>
    public class MaterialImportDto
    {
        /// <summary>
        /// A new row starts with IsValid false until something sets it.
        /// </summary>
        public bool IsValid { get; set; }
        /// <summary>
        /// ErrorMessage has no length limit.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Null means no class id was set. The class code and name that follow are plain strings
        /// without length caps.
        /// </summary>
        public long? MaterialClassID { get; set; }

        public string MaterialClassCode { get; set; }

        public string MaterialClassName { get; set; }
        /// <summary>
        /// 材料名称
        /// </summary>
        [Display(Name = "材料名称")]
        [StringLength(256)]
        public string MaterialName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        [StringLength(100)]
        [Display(Name = "规格")]
        public string Spec { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [StringLength(20)]
        [Display(Name = "单位")]
        public string Unit { get; set; }

        /// <summary>
        /// IsStock defaults to false.
        /// </summary>
        public bool IsStock { get; set; }

        /// <summary>
        /// IsActive defaults to false.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// IsCanEdit defaults to false.
        /// </summary>
        public bool IsCanEdit { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 采购价格
        /// </summary>
        [Display(Name = "采购价格")]
        public decimal BuyPrice { get; set; }

        /// <summary>
        /// 销售价格
        /// </summary>
        [Display(Name = "销售价格")]
        public decimal SalePrice { get; set; }

        /// <summary>
        /// 承包价
        /// </summary>
        [Display(Name = "承包价")]
        public decimal ContractPrice { get; set; }

        /// <summary>
        /// 加盟价
        /// </summary>
        [Display(Name = "加盟价")]
        public decimal JoinPrice { get; set; }

        /// <summary>
        /// Price1 to Price10 are ten numbered price fields without display names or constraints.
        /// The sequence continues with Price11 to Price20 further down.
        /// </summary>
        public decimal Price1 { get; set; }

        public decimal Price2 { get; set; }

        public decimal Price3 { get; set; }

        public decimal Price4 { get; set; }

        public decimal Price5 { get; set; }

        public decimal Price6 { get; set; }

        public decimal Price7 { get; set; }

        public decimal Price8 { get; set; }

        public decimal Price9 { get; set; }

        public decimal Price10 { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public long? SupplyId { get; set; }

        /// <summary>
        /// 供应商 冗余
        /// </summary>
        [Display(Name = "供应商名称")]
        [StringLength(100)]
        public string SupplyName { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        [Display(Name = "供应商编码")]
        [StringLength(64)]
        public string SupplyCode { get; set; }

        /// <summary>
        /// 库存ID
        /// </summary>
        public long? StockId { get; set; }

        /// <summary>
        /// 仓库编码
        /// </summary>
        [Display(Name = "仓库编码")]
        [StringLength(64)]
        public string StockCode { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        [Display(Name = "仓库名称")]
        [StringLength(64)]
        public string StockName { get; set; }

        /// <summary>
        /// 采购单位
        /// </summary>
        [Display(Name = "采购单位")]
        [StringLength(20)]
        public string BuyUnit { get; set; }

        /// <summary>
        /// 采购单位换算为库存单位比例
        /// </summary>
        public decimal BuyToStockRate { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        [StringLength(20)]
        [Display(Name = "销售单位")]
        public string SaleUnit { get; set; }

        /// <summary>
        /// 销售单位换算为库存比例
        /// </summary>
        public decimal SaleToStockRate { get; set; }

        /// <summary>
        /// 返款比例
        /// </summary>
        public decimal RebateProportion { get; set; }

        /// <summary>
        /// 特项编码
        /// </summary>
        [StringLength(32)]
        [Display(Name = "特项编码")]
        public string SpecialCode { get; set; }

        /// <summary>
        /// 排序ID
        /// </summary>
        public long SortId { get; set; }

        /// <summary>
        /// 材料条码
        /// </summary>
        [Display(Name = "材料条码")]
        [StringLength(64)]
        public string BarCode { get; set; }

        /// <summary>
        /// 是否套餐1
        /// </summary>
        public bool IsPackage1 { get; set; }

        /// <summary>
        /// 是否套餐2
        /// </summary>
        public bool IsPackage2 { get; set; }

        /// <summary>
        /// 是否套餐3
        /// </summary>
        public bool IsPackage3 { get; set; }

        /// <summary>
        /// 是否套餐4
        /// </summary>
        public bool IsPackage4 { get; set; }

        /// <summary>
        /// 是否套餐5
        /// </summary>
        public bool IsPackage5 { get; set; }

        /// <summary>
        /// 采购周期,单位:天
        /// </summary>
        public int PurchaseCycle { get; set; }

        /// <summary>
        /// 维修周期，单位:天
        /// </summary>
        public int RepairedPeriod { get; set; }

        /// <summary>
        /// 是否需要安装
        /// </summary>
        public bool IsNeedInstall { get; set; }

        /// <summary>
        /// 品类ID
        /// </summary>
        public long? MaterialBrandId { get; set; }

        /// <summary>
        /// 品类名称 冗余
        /// </summary>
        [Display(Name = "品类名称")]
        [StringLength(100)]
        public string MaterialBrand { get; set; }

        /// <summary>
        /// Price11 to Price20 continue the numbered price fields from Price10. Each defaults to 0.
        /// </summary>
        public decimal Price11 { get; set; }

        public decimal Price12 { get; set; }

        public decimal Price13 { get; set; }

        public decimal Price14 { get; set; }

        public decimal Price15 { get; set; }

        public decimal Price16 { get; set; }

        public decimal Price17 { get; set; }

        public decimal Price18 { get; set; }

        public decimal Price19 { get; set; }

        public decimal Price20 { get; set; }
        /// <summary>
        /// IsPackage6 to IsPackage10 extend the IsPackage1 to IsPackage5 flags above, giving ten
        /// package flags in all. Each defaults to false.
        /// </summary>
        public bool IsPackage6 { get; set; }

        public bool IsPackage7 { get; set; }

        public bool IsPackage8 { get; set; }

        public bool IsPackage9 { get; set; }

        public bool IsPackage10 { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        [StringLength(512)]
        [Display(Name = "品牌")]
        public string BrandCategory { get; set; }


        /// <summary>
        /// 内控分类ID
        /// </summary>
        [Display(Name = "内控分类id")]
        public long? InnerControlClassId { get; set; }

        /// <summary>
        /// 内控分类名称 冗余
        /// </summary>
        [Display(Name = "内控分类名称")]
        [StringLength(128)]
        public string InnerControlClassName { get; set; }

        /// <summary>
        /// 是否必须测量
        /// </summary>
        public bool IsMeasure { get; set; }
    }
}
