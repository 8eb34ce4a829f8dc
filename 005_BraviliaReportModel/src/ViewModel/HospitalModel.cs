/*
 * Holds fifteen string values as one plain record; each public property reads and writes its own
 * private field, with no validation, conversion or links between them.
 */
namespace Bravilia.Report.Model.ViewModel
{
    /// <summary>
    /// The class has only the implicit parameterless constructor, so a new instance starts with
    /// every property null until a caller assigns it.
    /// </summary>
    public class HospitalModel
    {
        /// <summary>
        /// Only its matching property touches each backing field, so the field and the property
        /// always hold the same value.
        /// </summary>
        private string dhField;
        private string mcField;
        private string titleField;
        private string ywyField;
        private string addressField;
        private string printfsField;
        private string fsfsField;
        private string linkmanField;
        private string emailField;
        private string testerField;
        private string testerphoneField;
        private string beizhuField;
        private string passwordField;
        private string loginnameField;
        private string psfsField;

        /// <summary>
        /// Setters store the value as given, including null or empty strings, with no trimming or
        /// format check, and every property down to psfs works the same way.
        /// </summary>
        public string dh { get => dhField; set => dhField = value; }

        public string mc { get => mcField; set => mcField = value; }

        public string title { get => titleField; set => titleField = value; }

        public string ywy { get => ywyField; set => ywyField = value; }

        public string address { get => addressField; set => addressField = value; }

        public string printfs { get => printfsField; set => printfsField = value; }

        public string fsfs { get => fsfsField; set => fsfsField = value; }

        public string linkman { get => linkmanField; set => linkmanField = value; }

        public string email { get => emailField; set => emailField = value; }

        public string tester { get => testerField; set => testerField = value; }

        public string testerphone { get => testerphoneField; set => testerphoneField = value; }

        public string beizhu { get => beizhuField; set => beizhuField = value; }

        public string password { get => passwordField; set => passwordField = value; }

        public string loginname { get => loginnameField; set => loginnameField = value; }

        public string psfs { get => psfsField; set => psfsField = value; }
    }
}
