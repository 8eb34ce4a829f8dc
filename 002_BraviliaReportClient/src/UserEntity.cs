using System.Data;

namespace Bravilia.Report.Client
{
    /// <summary>
    /// 登录结果: the XML that the service's Login returns. Key is the session key; Rows holds the user
    /// (username, type, rolename, roletype).
    /// </summary>
    public class UserEntity
    {
        public string Key { get; set; }

        public DataTable Rows { get; set; }
    }
}
