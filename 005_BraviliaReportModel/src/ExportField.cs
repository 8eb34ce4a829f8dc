/*
 * Serializable holder of three strings, an ID plus CN and EN values, each starting as an empty
 * string rather than null until a caller sets it.
 */
using System;

namespace Bravilia.Report.Model
{
    [Serializable]
    public class ExportField
    {
        private string id = string.Empty;
        private string cn = string.Empty;
        private string en = string.Empty;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        public string CN
        {
            get { return cn; }
            set { cn = value; }
        }
        public string EN
        {
            get { return en; }
            set { en = value; }
        }
    }
}
