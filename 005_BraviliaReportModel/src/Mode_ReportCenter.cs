/*
 * Serializable bag of string properties for one report-center record or query, where counts, flags
 * and Begin/End pairs are all kept as raw text with no parsing or validation. Callers fill it
 * through the setters and read it back through the getters, and nothing here links one property to
 * another. The first seventeen fields start as empty strings, while the four declared at the end
 * start as null, so readers must treat the two groups differently.
 */
using System;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// Runtime serialization copies the private fields, so renaming or retyping a field changes the
    /// serialized shape that other code may rely on.
    /// </summary>
    [Serializable]
    public class Mode_ReportCenter
    {
        /// <summary>
        /// Initialised to string.Empty so the getter returns an empty string, not null, until a
        /// caller assigns null explicitly.
        /// </summary>
        private string _id = string.Empty;
        private string _ybid = string.Empty;
        private string _beginsjrq = string.Empty;
        private string _endsjrq = string.Empty;
        private string _beginbgrq = string.Empty;
        private string _endbgrq = string.Empty;
        private string _brxm = string.Empty;
        private string _printcount = string.Empty;
        private string _ybzt = string.Empty;
        private string _hospital = string.Empty;
        private string _isPDF = string.Empty;
        private string _reportType = string.Empty;
        private string _logid = string.Empty;
        private string _pagetype = string.Empty;
        private string _yqdh = string.Empty;
        private string _bedNo = string.Empty;
        private string _healthCondition = string.Empty;
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Ybid
        {
            get { return _ybid; }
            set { _ybid = value; }
        }
        /// <summary>
        /// Begin and End values are stored exactly as given, and no date format or ordering between
        /// the pair is enforced here.
        /// </summary>
        public string Beginsjrq
        {
            get { return _beginsjrq; }
            set { _beginsjrq = value; }
        }
        public string Endsjrq
        {
            get { return _endsjrq; }
            set { _endsjrq = value; }
        }
        public string Beginbgrq
        {
            get { return _beginbgrq; }
            set { _beginbgrq = value; }
        }
        public string Endbgrq
        {
            get { return _endbgrq; }
            set { _endbgrq = value; }
        }
        public string Brxm
        {
            get { return _brxm; }
            set { _brxm = value; }
        }
        /// <summary>
        /// Held as text, so count arithmetic needs a parse by the caller, and int.Parse would throw
        /// on the default empty string.
        /// </summary>
        public string Printcount
        {
            get { return _printcount; }
            set { _printcount = value; }
        }
        public string Ybzt
        {
            get { return _ybzt; }
            set { _ybzt = value; }
        }
        public string Hospital
        {
            get { return _hospital; }
            set { _hospital = value; }
        }
        public string IsPDF
        {
            get { return _isPDF; }
            set { _isPDF = value; }
        }
        public string ReportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }
        public string Logid
        {
            get { return _logid; }
            set { _logid = value; }
        }
        public string PageType
        {
            get { return _pagetype; }
            set { _pagetype = value; }
        }
        public string Yqdh
        {
            get { return _yqdh; }
            set { _yqdh = value; }
        }
        public string BedNo
        {
            get { return _bedNo; }
            set { _bedNo = value; }
        }
        public string HealthCondition
        {
            get { return _healthCondition; }
            set { _healthCondition = value; }
        }

        /// <summary>
        /// No initializer, so Sjks returns null until set, unlike the properties above.
        /// </summary>
        private string sjks;
        public string Sjks { get => sjks; set => sjks = value; }
        private string sjys;
        public string Sjys
        {
            get => sjys; set => sjys = value;
        }

        /// <summary>
        /// Also defaults to null, as does the workplace field below.
        /// </summary>
        private string _xmContent;
        public string xmContent { get => _xmContent; set => _xmContent = value; }

        private string _workplace;
        public string workplace { get => _workplace; set => _workplace = value; }
    }
}
