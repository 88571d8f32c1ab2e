/*
 * Carries one material line of a measurement for PC display, with the material's code, name, spec
 * and unit and the measured count.
 */
namespace TorvoBex.DTO.Bud
{
    public class MaterialMeasureDetailPCViewDTO
    {
        public long MeasureDetailId { get; set; }
        public long MeasureId { get; set; }

        public long MaterialId { get; set; }

        public string MaterialCode { get; set; }

        public string MaterialName { get; set; }

        public string MaterialSpec { get; set; }

        public string MaterialUnit { get; set; }

        public string Remark { get; set; }

        /// <summary>
        /// The count is a whole number, so fractional measurements cannot be held.
        /// </summary>
        public int MeasureNum { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string MeasureRemark { get; set; }
    }
}
