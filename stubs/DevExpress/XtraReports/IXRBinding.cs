// Stand-in for DevExpress XtraReports: the binding interface that callers cast a control's DataBindings to.
namespace DevExpress.XtraReports
{
    /// <summary>A data binding of a report control; the one kind there is, is XRBinding.</summary>
    public interface IXRBinding
    {
    }
}
