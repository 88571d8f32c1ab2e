using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// 选材模板区域(DTO)
    /// </summary>
    public class MaterialChooseAreaDto : DtoBase
    {
        /// <summary>
        /// 选材模板区域Id
        /// </summary>
        [Display(Name = "选材模板区域Id")]
        public long ChooseAreaId { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        [StringLength(128)]
        [Display(Name = "区域")]
        public string Area { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [Display(Name = "序号")]
        public int SortId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [StringLength(512)]
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 具体的材料选择明细
        /// </summary>
        public EntityCollection<MaterialChooseDetailDto> DetailDTOList
        { get; set; }
    }
}
