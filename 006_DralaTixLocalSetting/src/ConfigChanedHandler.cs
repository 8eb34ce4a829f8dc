using System.Windows.Forms;

namespace DralaTix.LocalSetting
{
    /// <summary>
    /// 配置值改变委托
    /// </summary>
    /// <param name="FileName">配置文件名称,基于当前工程目录</param>
    public delegate void ConfigChanedHandler(string FileName);
}
