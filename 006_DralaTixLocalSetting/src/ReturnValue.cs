namespace DralaTix.LocalSetting
{
    /// <summary>
    /// Codes form one contiguous range from 4000 to 4018; 4000 is the only success value, so
    /// callers can compare against Sucess and treat any other value as failure. New codes should
    /// continue after 4018 so existing numbers keep their meaning.
    /// </summary>
    public enum ReturnValue
    {
        /// <summary>
        /// 处理成功
        /// </summary>
        Sucess = 4000,

        /// <summary>
        /// 未初始化
        /// </summary>
        LocalConfigNotInitial = 4001,

        /// <summary>
        /// 本地配置错误
        /// </summary>
        LocalConfigError = 4002,

        /// <summary>
        /// 配置文件不存在
        /// </summary>
        XmlDocumentNotExist = 4003,

        /// <summary>
        /// 配置文件加载错误
        /// </summary>
        XmlDocumentLoadError = 4004,

        /// <summary>
        /// 保存错误
        /// </summary>
        SaveError = 4005,

        /// <summary>
        /// ConfigKeyValue 类型错误
        /// </summary>
        ConfigKeyValueTypeError = 4006,

        /// <summary>
        /// ConfigKeyValue 已经存在
        /// </summary>
        ConfigKeyValueAlreadyExist = 4007,

        /// <summary>
        /// ConfigKeyValue 不存在
        /// </summary>
        ConfigKeyValueNotExist = 4008,

        /// <summary>
        /// ConfigKeyValue 父节点错误
        /// </summary>
        ConfigKeyValueParentSectionNotExist = 4009,

        /// <summary>
        /// ConfigSection 不存在
        /// </summary>
        ConfigSectionNotExist = 4010,

        /// <summary>
        /// ConfigSection 父节点错误
        /// </summary>
        ConfigSectionParentSectionNotExist = 4011,

        /// <summary>
        /// ConfigSection 已经存在
        /// </summary>
        ConfigSectionAlreadyExist = 4012,

        /// <summary>
        /// ConfigKeyValue 类型不可以更改
        /// </summary>
        ConfigValueTypeChangeError = 4013,

        /// <summary>
        /// ConfigKeyValue 的类型不支持
        /// </summary>
        ConfigValueTypeUnsupport = 4014,

        /// <summary>
        /// 添加新节点错误
        /// </summary>
        AddNewConfigNodeError = 4015,

        /// <summary>
        /// 删除配置文件分类错误
        /// </summary>
        DeleteConfigSectionError = 4016,

        /// <summary>
        /// 删除配置项错误
        /// </summary>
        DeleteConfigKeyValueError = 4017,

        /// <summary>
        /// 编辑配置项错误
        /// </summary>
        EditConfigKeyValueTypeError = 4018
    }
}
