namespace DralaTix.LocalSetting
{
    using System;
    using System.Xml;

    /// <summary>
    /// Base of the config tree nodes: its name, its parent's name, a description and a remark,
    /// kept as attributes of the node's element.
    /// </summary>
    internal abstract class ConfigNode
    {
        internal string KeyName = "";
        internal string ParentKeyName = "";
        internal string Description = "";
        internal string Remark = "";
        internal ConfigType NodType;

        internal virtual void LoadFrom(XmlElement xmlElement)
        {
            this.KeyName = ChangXmlValue.getStringAttribute(xmlElement, "KeyName", false);
            this.ParentKeyName = ChangXmlValue.getStringAttribute(xmlElement, "ParentKeyName", false);
            this.Description = ChangXmlValue.getStringAttribute(xmlElement, "Description", false);
            this.Remark = ChangXmlValue.getStringAttribute(xmlElement, "Remark", false);
        }

        internal virtual void SaveTo(XmlElement xmlElement)
        {
            ChangXmlValue.SetStringAttribute(xmlElement, "KeyName", this.KeyName, false);
            ChangXmlValue.SetStringAttribute(xmlElement, "ParentKeyName", this.ParentKeyName, false);
            ChangXmlValue.SetStringAttribute(xmlElement, "Description", this.Description, false);
            ChangXmlValue.SetStringAttribute(xmlElement, "Remark", this.Remark, false);
        }

        /// <summary>
        /// The CLR type a value of this kind is held as; null for a kind with no such type.
        /// </summary>
        internal static Type changedTypeToConfigKeyValueType(ConfigKeyValueType ValueType)
        {
            switch (ValueType)
            {
                case ConfigKeyValueType.MyString:
                    return typeof(string);
                case ConfigKeyValueType.MyBool:
                    return typeof(bool);
                case ConfigKeyValueType.MyInt:
                    return typeof(int);
                case ConfigKeyValueType.MyFloat:
                    return typeof(float);
                case ConfigKeyValueType.MyDouble:
                    return typeof(double);
                default:
                    return null;
            }
        }
    }
}
