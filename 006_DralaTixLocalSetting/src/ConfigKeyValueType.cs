namespace DralaTix.LocalSetting
{
    /// <summary>
    /// 支持的配置值类型
    /// </summary>
    enum ConfigKeyValueType
    {
        /// <summary>
        /// 类型错误
        /// </summary>
        Unkown,

        /// <summary>
        /// 字符串类型
        /// </summary>
        MyString,

        /// <summary>
        /// Bool类型
        /// </summary>
        MyBool,

        /// <summary>
        /// 整数类型
        /// </summary>
        MyInt,

        /// <summary>
        /// 浮点数类型
        /// </summary>
        MyFloat,

        /// <summary>
        /// 双精度类型
        /// </summary>
        MyDouble,

        /// <summary>
        /// 复杂对象类型,此类型可自由序列化和反序列化
        /// </summary>
        MyObject
    }
}
