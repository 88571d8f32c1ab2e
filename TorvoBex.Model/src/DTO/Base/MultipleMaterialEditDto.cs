using System.Collections.Generic;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// Pairs a list of material IDs with one set of supply, brand, inner-control, stock and flag
    /// values. The flags are bool?, so null stays distinct from false.
    /// </summary>
    public class MultipleMaterialEditDto
    {
        /// <summary>
        /// Not initialised, so it is null unless the caller sets it. An empty list names no
        /// materials.
        /// </summary>
        public List<long> MaterialIdList { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public long SupplyId { get; set; }

        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupplyCode { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplyName { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string BrandCategory { get; set; }

        /// <summary>
        /// 内控分类ID
        /// </summary>
        public long InnerControlClassId { get; set; }

        /// <summary>
        /// 内控分类名称
        /// </summary>
        public string InnerControlClassName { get; set; }

        /// <summary>
        /// 库存ID
        /// </summary>
        public long StockId { get; set; }

        /// <summary>
        /// 库存编码
        /// </summary>
        public string StockCode { get; set; }

        /// <summary>
        /// 库存名称
        /// </summary>
        public string StockName { get; set; }

        /// <summary>
        /// 允许库存
        /// </summary>
        public bool? IsStock { get; set; }

        /// <summary>
        /// 是否测量
        /// </summary>
        public bool? IsMeasure { get; set; }

        /// <summary>
        /// 是否安装
        /// </summary>
        public bool? IsNeedInstall { get; set; }

        /// <summary>
        /// 特项编码
        /// </summary>
        public string SpecialCode { get; set; }
    }
}
