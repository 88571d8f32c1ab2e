/*
 * Carries one formula-variable class to a front-end view, with a parent id for nesting and creator
 * and editor audit fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TorvoBex.Model;

namespace TorvoBex.DTO.Base
{
    /// <summary>
    /// Formula变量类型 前端视图--对象
    /// </summary>
public class FormulaVariableClassViewDto : DtoBase
	{
	    #region Model
	    [Display(Name = "类型编号")]        
	    public int ClassId { get; set; }
		/// <summary>
		/// Required without AllowEmptyStrings rejects null and empty values. So the name (at most
		/// 256 characters), the remark (at most 1024) and the creator name (at most 64) must all be
		/// non-empty.
		/// </summary>
		[Required]
		[StringLength(256)]
		[Display(Name = "类型名称")]        
	    public string ClassName { get; set; }
	    [Display(Name = "上级编号")]        
	    public int ParentId { get; set; }
		[Required]
		[StringLength(1024)]
		[Display(Name = "备注")]        
	    public string Remark { get; set; }
	    [Display(Name = "创建时间")]        
	    public DateTime CreateDate { get; set; }
	    [Display(Name = "创建人Id")]        
	    public int CreateUserId { get; set; }
		[Required]
		[StringLength(64)]
		[Display(Name = "创建人")]        
	    public string CreateUserName { get; set; }
	    /// <summary>
	    /// The edit time, editor id and editor name are nullable or optional, so a record that was
	    /// never edited can leave all three empty.
	    /// </summary>
	    [Display(Name = "最后修改时间")]        
	    public DateTime? EditDate { get; set; }
	    [Display(Name = "最后修改人Id")]        
	    public int? EditUserId { get; set; }
		[StringLength(64)]
		[Display(Name = "最后修改人")]        
	    public string EditUserName { get; set; }
		#endregion Model
	}
}
