/*
 * Root of the configuration tree: a ConfigSection that also keeps two flat dictionaries indexing
 * every registered section and key-value entry by KeyName, which makes names unique across the
 * whole tree and lookups direct. Each add, remove and change method updates both the parent's list
 * (SectionsList or KeyValuesList) and the matching dictionary, finding the parent through
 * ParentKeyName in ConfigSectionList. They return a ReturnValue code cast to int instead of
 * throwing, and all checks run before anything is modified, so a call that fails a check leaves
 * both structures unchanged.
 */
namespace DralaTix.LocalSetting
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    internal class ConfigRoot : ConfigSection
    {
        internal Dictionary<string, ConfigKeyValue> ConfigKeyNameValueList = new Dictionary<string, ConfigKeyValue>();
        internal Dictionary<string, ConfigSection> ConfigSectionList = new Dictionary<string, ConfigSection>();
        private string Version = "";

        internal ConfigRoot()
        {
            base.KeyName = "系统配置";
            // This is the text "null", not a null reference, so a parent lookup for the root finds
            // a section only if one is registered under that name.
            base.ParentKeyName = "null";
        }

        internal override void LoadFrom(XmlElement xmlElement)
        {
            base.LoadFrom(xmlElement);
            // Set after base.LoadFrom so it overrides whatever the base load assigns; the
            // ConfigSection constructor starts it at ConfigCategory.
            base.NodType = ConfigType.ConfigRoot;
        }

        internal override void SaveTo(XmlElement xe)
        {
            base.SaveTo(xe);
        }

        internal bool CheckExistConfigKeyValue(string ConfigKeyName) => 
            this.ConfigKeyNameValueList.ContainsKey(ConfigKeyName);

        internal bool CheckExistSectionKeyName(string SectionKeyName) => 
            this.ConfigSectionList.ContainsKey(SectionKeyName);

        /// <summary>
        /// Returns null for an unknown name; the methods below treat null as a missing parent.
        /// </summary>
        internal ConfigSection getConfigSection(string KeyName)
        {
            if (this.CheckExistSectionKeyName(KeyName))
            {
                return this.ConfigSectionList[KeyName];
            }
            return null;
        }

        internal ConfigKeyValue getConfigKeyValue(string KeyName)
        {
            if (this.CheckExistConfigKeyValue(KeyName))
            {
                return this.ConfigKeyNameValueList[KeyName];
            }
            return null;
        }

        internal int removeConfigSection(string KeyName)
        {
            if (!this.CheckExistSectionKeyName(KeyName))
            {
                return (int)ReturnValue.DeleteConfigSectionError;
            }
            ConfigSection configSection = this.getConfigSection(KeyName);
            ConfigSection parentSection = this.getConfigSection(configSection.ParentKeyName);
            if (parentSection == null)
            {
                return (int)ReturnValue.ConfigSectionParentSectionNotExist;
            }
            // Only entries in this section's own KeyValuesList are unregistered; the loop does not
            // go into its child sections.
            foreach (ConfigKeyValue keyValue in configSection.KeyValuesList)
            {
                this.ConfigKeyNameValueList.Remove(keyValue.KeyName);
            }
            // List.Remove drops the first matching element and returns false, ignored here, when
            // it is absent.
            parentSection.SectionsList.Remove(configSection);
            this.ConfigSectionList.Remove(KeyName);
            return (int)ReturnValue.Sucess;
        }

        internal int removeConfigKeyValue(string KeyName)
        {
            if (!this.CheckExistConfigKeyValue(KeyName))
            {
                return (int)ReturnValue.DeleteConfigKeyValueError;
            }
            ConfigKeyValue configKeyValue = this.getConfigKeyValue(KeyName);
            ConfigSection section = this.getConfigSection(configKeyValue.ParentKeyName);
            if (section == null)
            {
                return (int)ReturnValue.ConfigKeyValueParentSectionNotExist;
            }
            section.KeyValuesList.Remove(configKeyValue);
            this.ConfigKeyNameValueList.Remove(KeyName);
            return (int)ReturnValue.Sucess;
        }

        internal int addConfigSection(ConfigSection configSection)
        {
            if (this.CheckExistSectionKeyName(configSection.KeyName))
            {
                return (int)ReturnValue.ConfigSectionAlreadyExist;
            }
            ConfigSection section = this.getConfigSection(configSection.ParentKeyName);
            if (section == null)
            {
                return (int)ReturnValue.ConfigSectionParentSectionNotExist;
            }
            section.SectionsList.Add(configSection);
            this.ConfigSectionList.Add(configSection.KeyName, configSection);
            return (int)ReturnValue.Sucess;
        }

        internal int addConfigKeyValue(ConfigKeyValue configKeyValue)
        {
            // This check keeps Dictionary.Add below from throwing on a duplicate key.
            if (this.CheckExistConfigKeyValue(configKeyValue.KeyName))
            {
                return (int)ReturnValue.ConfigKeyValueAlreadyExist;
            }
            ConfigSection section = this.getConfigSection(configKeyValue.ParentKeyName);
            if (section == null)
            {
                return (int)ReturnValue.ConfigKeyValueParentSectionNotExist;
            }
            section.KeyValuesList.Add(configKeyValue);
            this.ConfigKeyNameValueList.Add(configKeyValue.KeyName, configKeyValue);
            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// Swaps the registered section for the given object with the same KeyName; since the name
        /// must already exist, this cannot rename. The new object is appended, so in a parent list
        /// [A, B, C] changing B yields [A, C, B].
        /// </summary>
        internal int changeConfigSection(ConfigSection configSection)
        {
            if (!this.CheckExistSectionKeyName(configSection.KeyName))
            {
                return (int)ReturnValue.ConfigSectionNotExist;
            }
            ConfigSection section = this.getConfigSection(configSection.ParentKeyName);
            if (section == null)
            {
                return (int)ReturnValue.ConfigSectionParentSectionNotExist;
            }
            ConfigSection oldSection = this.getConfigSection(configSection.KeyName);
            section.SectionsList.Remove(oldSection);
            section.SectionsList.Add(configSection);
            this.ConfigSectionList.Remove(oldSection.KeyName);
            this.ConfigSectionList.Add(configSection.KeyName, configSection);
            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// Same swap for entries: the old object registered under this KeyName leaves the parent's
        /// KeyValuesList and the dictionary, and the new one is appended at the end of the list.
        /// </summary>
        internal int changeConfigKeyValue(ConfigKeyValue configKeyValue)
        {
            if (!this.CheckExistConfigKeyValue(configKeyValue.KeyName))
            {
                return (int)ReturnValue.ConfigKeyValueNotExist;
            }
            ConfigSection section = this.getConfigSection(configKeyValue.ParentKeyName);
            if (section == null)
            {
                return (int)ReturnValue.ConfigKeyValueParentSectionNotExist;
            }
            ConfigKeyValue oldKeyValue = this.getConfigKeyValue(configKeyValue.KeyName);
            section.KeyValuesList.Remove(oldKeyValue);
            section.KeyValuesList.Add(configKeyValue);
            this.ConfigKeyNameValueList.Remove(oldKeyValue.KeyName);
            this.ConfigKeyNameValueList.Add(configKeyValue.KeyName, configKeyValue);
            return (int)ReturnValue.Sucess;
        }
    }
}
