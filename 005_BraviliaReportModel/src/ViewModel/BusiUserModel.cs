namespace Bravilia.Report.Model.ViewModel
{
    /// <summary>
    /// One entry of the business-owner (业务归属人) list. No caller reads a member of it.
    /// </summary>
    public class BusiUserModel
    {
    }
}
