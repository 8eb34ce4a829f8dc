namespace Bravilia.Report.Model.ViewModel
{
    /// <summary>
    /// One entry of the large-area (大区) list; base of CityModel. No caller reads a member of it.
    /// </summary>
    public class LargeAreaModel
    {
    }
}
