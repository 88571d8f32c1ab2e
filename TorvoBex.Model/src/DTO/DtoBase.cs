/*
 * Gives DTOs a shared base type over EntityBase. Its empty constructor adds no state of its own.
 */
using TorvoBex.Model;

namespace TorvoBex.DTO
{
    /// <summary>
    /// 基类Dto
    /// </summary>
    public class DtoBase : EntityBase
    {
        public DtoBase()
        {

        }
    }


}
