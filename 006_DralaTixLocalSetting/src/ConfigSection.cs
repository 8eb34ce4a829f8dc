/*
 * A category node holding child sections and key-value entries in two lists, which ConfigRoot
 * keeps in step with its name dictionaries; sections compare by KeyName using culture-sensitive
 * string.Compare, and LoadFrom adds nothing to the base load.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    internal class ConfigSection : ConfigNode, IComparable<ConfigSection>
    {
        internal List<ConfigSection> SectionsList = new List<ConfigSection>();
        internal List<ConfigKeyValue> KeyValuesList = new List<ConfigKeyValue>();

        public ConfigSection()
        {
            base.NodType = ConfigType.ConfigCategory;
        }

        internal override void LoadFrom(XmlElement xmlElement)
        {
            base.LoadFrom(xmlElement);
        }

        public int CompareTo(ConfigSection other) => 
            string.Compare(base.KeyName, other.KeyName);
    }
}
