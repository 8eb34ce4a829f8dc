using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 公共方法: the logged-in service, look-up lists, local settings, open forms and the wait form.
    /// </summary>
    public static class Pub
    {
        private static frmWait waitForm = null;

        /// <summary>
        /// The service of the logged-in user, set by the log-in dialog.
        /// </summary>
        public static ClientService Service { get; set; }

        public static void BindLookUpEdit(LookUpEdit edit, string category)
        {
            BindLookUpEdit(edit.Properties, category);
        }

        /// <summary>
        /// Fills the look-up with the Display/Value rows of the category; the first row means all.
        /// </summary>
        public static void BindLookUpEdit(RepositoryItemLookUpEdit edit, string category)
        {
            DataTable dt = new DataTable(category);
            dt.Columns.Add("Display");
            dt.Columns.Add("Value");
            switch (category)
            {
                case "报告单类型":
                    dt.Rows.Add("全部", "全部");
                    foreach (string type in new[] { "常规报告", "病理", "TCT", "TS", "微生物", "分子病理", "流式", "P区", "骨髓", "细胞遗传", "生殖遗传" })
                        dt.Rows.Add(type, type);
                    break;
                case "纸张类型":
                    dt.Rows.Add("全部", "");
                    dt.Rows.Add("A4", "4");
                    dt.Rows.Add("A5", "5");
                    break;
                case "标本状态":
                    dt.Rows.Add("全部", "-1");
                    dt.Rows.Add("已审核", "s");
                    dt.Rows.Add("LIS已打印", "p");
                    dt.Rows.Add("延迟", "y");
                    dt.Rows.Add("退检", "t");
                    break;
                case "打印状态":
                    dt.Rows.Add("全部", "");
                    dt.Rows.Add("已打印", "1");
                    dt.Rows.Add("未打印", "0");
                    break;
                case "仪器代号":
                    dt.Rows.Add("全部", "");
                    foreach (DataRow dr in Service.GetYqdh().Rows)
                        dt.Rows.Add(dr["mc"], dr["dh"]);
                    break;
            }
            edit.DataSource = dt;
            edit.DisplayMember = "Display";
            edit.ValueMember = "Value";
        }

        /// <summary>
        /// The local setting of the key, or "" when it is not set.
        /// </summary>
        public static string GetConfig(string key)
        {
            try
            {
                return Config.Settings.GetSettingValue<string>(key);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public static void SetConfig(string key, string value)
        {
            Config.SetValue(key, value);
        }

        /// <summary>
        /// The open form of the type with the caption, or null.
        /// </summary>
        public static Form GetForm(Type formType, string text)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == formType && f.Text == text);
        }

        public static Form GetForm(Type formType)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == formType);
        }

        /// <summary>
        /// Shows the wait form with the message, or closes it.
        /// </summary>
        public static void SetProgress(bool show, string message)
        {
            if (!show)
            {
                if (waitForm != null) waitForm.Close();
                waitForm = null;
                return;
            }
            if (waitForm == null) waitForm = new frmWait();
            waitForm.Message = message;
            waitForm.Show();
            waitForm.Refresh();
        }

        public static void ShowSplashForm(bool show, string message, bool topMost)
        {
            SetProgress(show, message);
            if (waitForm != null) waitForm.TopMost = topMost;
        }

        public static object Deserialize(Type type, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return new XmlSerializer(type).Deserialize(reader);
            }
        }
    }
}
