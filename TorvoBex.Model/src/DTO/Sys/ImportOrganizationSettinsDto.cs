/*
 * Describes one module that can be imported for an organisation. It holds an import flag, the
 * module, the modules it depends on, and a name and a description.
 */
using TorvoBex.Model;

namespace TorvoBex.DTO.Sys
{
    public class ImportOrganizationSettinsDto
    {
        public bool IsImport { get; set; }//是否导入
       
        public ModuleName Module { get; set; }//模块

        public ModuleName[] Relations { get; set; }//依赖模块

        public string Name { get; set; }

        public string Discript { get; set; }
    }
}
