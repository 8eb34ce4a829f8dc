using System.Windows.Forms;

namespace DralaTix.LocalSetting
{
    /// <summary>
    /// 配置类型
    /// </summary>
    enum ConfigType
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unset ConfigType reads as Unkown.
        /// </summary>
        Unkown = 0, 

        /// <summary>
        /// 配置值
        /// </summary>
        ConfigSetting = 1, 

        /// <summary>
        /// 配置类别
        /// </summary>
        ConfigCategory = 2, 

        /// <summary>
        /// 根节点
        /// </summary>
        ConfigRoot = 3
    }
}
