/*
 * Pairs a material's id and name with its picture value, for showing material images.
 */
using System.ComponentModel.DataAnnotations;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// 材料图片
    /// </summary>
    public class MaterialImageDTO
    {
        public long MaterialId { get; set; }
        public string MaterialName { get; set; }
        public string MaterialPicture { get; set; }
    }
}
