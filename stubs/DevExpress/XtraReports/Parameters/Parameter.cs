// Stand-in for DevExpress XtraReports: report parameters, set in the layout and bound as "Parameters.name".
namespace DevExpress.XtraReports.Parameters
{
    internal class Parameter
    {
        internal string Name;
        internal string Value;
    }
}
