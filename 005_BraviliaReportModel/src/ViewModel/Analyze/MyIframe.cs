/*
 * Plain pair of integer Height and Width values, each zero by default.
 */
namespace Bravilia.Report.Model.ViewModel.Analyze
{
    public class MyIframe
    {
        public int Height { get; set; }

        public int Width { get; set; }
    }

 
}
