/*
 * Holds one report trace record as plain string properties: a barcode, patient name, sex and age,
 * a hospital, a creation date range, a log id and three extra fields. It has no logic, so callers
 * set and read the properties directly. It is marked [Serializable], so serializers that honour
 * the attribute can copy its fields.
 */
using System;

namespace Bravilia.Report.Model
{
    [Serializable]
    public class Model_ReportTrace
    {
        /// <summary>
        /// These three backing fields have no initializer, so vflag, xmContent and errorStatus read
        /// as null until set, while every other property starts as String.Empty.
        /// </summary>
        private String vflag1;
        private String xmContent1;
        private String errorStatus1;

        private String _barcode = String.Empty;
        public String Barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        private String _patientName = String.Empty;
        public String PatientName
        {
            get { return _patientName; }
            set { _patientName = value; }
        }
        private String _patientSex = String.Empty;
        public String PatientSex
        {
            get { return _patientSex; }
            set { _patientSex = value; }
        }
        private String _patientAge = String.Empty;
        public String PatientAge
        {
            get { return _patientAge; }
            set { _patientAge = value; }
        }
        private String _hospital = String.Empty;
        public String Hospital
        {
            get { return _hospital; }
            set { _hospital = value; }
        }

        /// <summary>
        /// Both dates are stored as strings with no parsing or ordering check, so any format, or an
        /// end before the begin, is kept as given.
        /// </summary>
        private String _begcreateDate = String.Empty;
        public String BeginCreateDate
        {
            get { return _begcreateDate; }
            set { _begcreateDate = value; }
        }
        private String _endcreateDate = String.Empty;
        public String EndCreateDate
        {
            get { return _endcreateDate; }
            set { _endcreateDate = value; }
        }

        private String _logid = String.Empty;
        public String Logid
        {
            get { return _logid; }
            set { _logid = value; }
        }
        public string vflag { get => vflag1; set => vflag1 = value; }
        public string xmContent { get => xmContent1; set => xmContent1 = value; }
        public string errorStatus { get => errorStatus1; set => errorStatus1 = value; }
    }
}
