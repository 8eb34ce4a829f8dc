namespace Bravilia.Report.Model
{
    /// <summary>
    /// Special-test report data from history (proc_SpecialDetail2); the same tables as DSMS.
    /// </summary>
    public class DSWuShui : DSMS
    {
        public DSWuShui()
        {
            DataSetName = "DSWuShui";
        }
    }
}
