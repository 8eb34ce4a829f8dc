namespace Bravilia.Report.Model
{
    /// <summary>
    /// Routine report data for the merged print (Mergeflag "2"); the same tables as ClinicalRpt.
    /// </summary>
    public class ClinicalRpt2 : ClinicalRpt
    {
        public ClinicalRpt2()
        {
            DataSetName = "ClinicalRpt2";
        }
    }
}
