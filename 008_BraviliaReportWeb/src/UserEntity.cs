using System.Data;

namespace Bravilia.Report.Web
{
    /// <summary>
    /// 登录结果: the session key and the user row (username, type, rolename, roletype).
    /// </summary>
    public class UserEntity
    {
        public string Key { get; set; }

        public DataTable Rows { get; set; }
    }
}
