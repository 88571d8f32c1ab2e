namespace TorvoBex.DTO.Bud
{
    /// <summary>
    /// 报表类型
    /// </summary>
    public enum InnerControlReportMasterType
    {
        /// <summary>
        /// Numbers are set explicitly; changing one alters what existing integers denote.
        /// </summary>
        MainMaterials=0,//主材
        AuxiliaryMaterials=1,//辅材
        Humen=2//人工
    }
}
