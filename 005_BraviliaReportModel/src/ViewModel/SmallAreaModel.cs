namespace Bravilia.Report.Model.ViewModel
{
    /// <summary>
    /// One entry of the small-area (小区) list. No caller reads a member of it.
    /// </summary>
    public class SmallAreaModel
    {
    }
}
