namespace Bravilia.Report.Model.Common
{
    /// <summary>
    /// Level of a comparison statistics query; AnalyzeBiz drills down from one level to the next.
    /// </summary>
    public enum BusinessQueryTypeEnum
    {
        区域对比_大区对比,
        区域对比_小区对比,
        区域对比_城市对比,
        组织结构对比_营销人对比,
        组织结构对比_医院对比
    }
}
