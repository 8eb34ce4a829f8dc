/*
 * Holds one typed setting, converting its Value between the XML attribute text and a boxed int,
 * float, double, bool or string chosen by ValueType. LoadFrom and SaveTo add the IsEncript,
 * ValueType and Value attributes to what ConfigNode handles, and both go through the same
 * ValueType switch in ChangeStringToValue and ChangeValueToString. Conversion failures come back
 * as exceptions with a wrapped message.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Xml;

    internal class ConfigKeyValue : ConfigNode, IComparable<ConfigKeyValue>
    {
        /// <summary>
        /// AllwaysReload and IsUsed are set only by the full constructor in this class; LoadFrom
        /// and SaveTo here neither read nor write them.
        /// </summary>
        internal bool AllwaysReload;
        internal bool IsEncript;
        internal bool IsUsed;
        /// <summary>
        /// The boxed runtime type must match ValueType exactly, because ChangeValueToString unboxes
        /// with a direct cast; an int stored under MyDouble fails there.
        /// </summary>
        internal object Value;
        internal ConfigKeyValueType ValueType;

        internal ConfigKeyValue()
        {
            base.NodType = ConfigType.ConfigSetting;
        }

        internal ConfigKeyValue(string _ParentKeyName, string _ConfigKeyName, ConfigKeyValueType _Type, object _Value, bool _IsUsed, bool _AllwaysReload, string _Description, string _Remark)
        {
            this.AllwaysReload = _AllwaysReload;
            base.Description = _Description;
            this.IsUsed = _IsUsed;
            base.KeyName = _ConfigKeyName;
            base.ParentKeyName = _ParentKeyName;
            base.Remark = _Remark;
            this.ValueType = _Type;
            this.Value = _Value;
        }

        internal override void LoadFrom(XmlElement xmlElement)
        {
            base.LoadFrom(xmlElement);
            base.NodType = ConfigType.ConfigSetting;
            // IsEncript is read first because its flag is passed to the reader when Value is
            // fetched, and ValueType must be known before Value because it picks the parser.
            this.IsEncript = (bool) ChangeStringToValue(ChangXmlValue.getStringAttribute(xmlElement, "IsEncript", false), ConfigKeyValueType.MyBool);
            this.ValueType = ChangXmlValue.getConfigKeyValueTypeAttribute(xmlElement, "ValueType", false);
            this.Value = ChangeStringToValue(ChangXmlValue.getStringAttribute(xmlElement, "Value", this.IsEncript), this.ValueType);
        }

        /// <summary>
        /// Parses text into a boxed value, e.g. "12" with MyInt gives int 12 and "true" with MyBool
        /// gives true, since bool.Parse ignores case. Any failure, including the throws for
        /// unsupported types inside the switch, is rethrown as one new Exception whose message
        /// carries the input, the type and the inner message.
        /// </summary>
        internal static object ChangeStringToValue(string ValueString, ConfigKeyValueType ValueType)
        {
            object result;
            try
            {
                switch (ValueType)
                {
                    case ConfigKeyValueType.MyInt:
                        result = int.Parse(ValueString);
                        break;

                    case ConfigKeyValueType.MyObject:
                        throw new Exception("MyObject未完成 解析代码");

                    case ConfigKeyValueType.MyString:
                        // MyString returns the input unchanged, so a null string stays null, while
                        // the numeric and bool parsers throw on null.
                        result = ValueString;
                        break;

                    case ConfigKeyValueType.MyBool:
                        result = bool.Parse(ValueString);
                        break;

                    case ConfigKeyValueType.MyFloat:
                        result = float.Parse(ValueString);
                        break;

                    case ConfigKeyValueType.MyDouble:
                        result = double.Parse(ValueString);
                        break;

                    default:
                        throw new Exception("ConfigKeyValueType类型[" + ValueType.ToString() + "]不支持");
                }
            }
            catch (Exception exception)
            {
                throw new Exception("未能将 [" + ValueString + "] 转换为 [" + ValueType.ToString() + "]  错误:[" + exception.Message + "]");
            }
            return result;
        }

        /// <summary>
        /// Formats with each type's ToString; bool gives "True" or "False", which bool.Parse
        /// accepts on load. A mismatched boxed type or a null Value makes the cast throw, and that
        /// is rethrown as a new Exception.
        /// </summary>
        internal static string ChangeValueToString(object Value, ConfigKeyValueType ValueType)
        {
            string result = "";
            try
            {
                switch (ValueType)
                {
                    case ConfigKeyValueType.MyInt:
                        result = ((int) Value).ToString();
                        break;

                    case ConfigKeyValueType.MyObject:
                        throw new Exception("MyObject未完成 解析代码");

                    case ConfigKeyValueType.MyString:
                        result = ((string) Value).ToString();
                        break;

                    case ConfigKeyValueType.MyBool:
                        result = ((bool) Value).ToString();
                        break;

                    case ConfigKeyValueType.MyFloat:
                        result = ((float) Value).ToString();
                        break;

                    case ConfigKeyValueType.MyDouble:
                        result = ((double) Value).ToString();
                        break;

                    default:
                        throw new Exception("ConfigKeyValueType类型[" + ValueType.ToString() + "]不支持");
                }
            }
            catch (Exception exception)
            {
                throw new Exception("未能将 [" + result + "] 转换为 [" + ValueType.ToString() + "]  错误:[" + exception.Message + "]");
            }
            return result;
        }

        internal override void SaveTo(XmlElement xmlElement)
        {
            base.SaveTo(xmlElement);
            ChangXmlValue.SetStringAttribute(xmlElement, "IsEncript", ChangeValueToString(this.IsEncript, ConfigKeyValueType.MyBool), false);
            ChangXmlValue.SetConfigKeyValueTypeAttribute(xmlElement, "ValueType", this.ValueType, false);
            // Value is formatted through ValueType and passed the IsEncript flag, matching how
            // LoadFrom reads it.
            ChangXmlValue.SetStringAttribute(xmlElement, "Value", ChangeValueToString(this.Value, this.ValueType), this.IsEncript);
        }

        /// <summary>
        /// Explicit interface implementation, so it is reached only through
        /// IComparable&lt;ConfigKeyValue&gt;, as default sorting does; orders by KeyName with
        /// culture-sensitive string.Compare.
        /// </summary>
        int IComparable<ConfigKeyValue>.CompareTo(ConfigKeyValue other) => 
            string.Compare(base.KeyName, other.KeyName);
    }
}
