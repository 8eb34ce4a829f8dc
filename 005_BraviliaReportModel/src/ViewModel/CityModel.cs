/*
 * CityModel adds no members to LargeAreaModel, and its constructor only calls the base one.
 */
namespace Bravilia.Report.Model.ViewModel
{
    public class CityModel : LargeAreaModel
    {
        public CityModel()
            : base() { }
    }
}
