/*
 * Holds the totals of a composite statistics query as display strings, tagged with a
 * BusinessQueryTypeEnum value.
 */
using Bravilia.Report.Model.Common;

namespace Bravilia.Report.Model.ViewModel.Analyze
{
    public class ResultCompStatTotal
    {
        public string QuantityTotal { get; set; }
        public string AmountTotal { get; set; }
        public string DisCountTotal { get; set; }
        public string Count { get; set; }
        public BusinessQueryTypeEnum businessQueryTypeEnum { get; set; }
    }
}
