/*
 * Loads a settings tree from an XML file into memory, serves typed reads and edits of its entries,
 * and writes the tree back to the same file. LoadConfig walks the document recursively and
 * replaces rootSection with a new root. That root's flat name-keyed lists index every section and
 * entry, while each section also keeps its own child lists. Edits change only the in-memory tree;
 * the WithSaveFile variants then call SaveConfig, which rebuilds the whole file from rootSection
 * and loads it again. Most methods return an int ReturnValue code, but when IsInDebug is set they
 * throw instead. An optional file watcher reloads on outside changes and forwards the ConfigChaned
 * event.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace DralaTix.LocalSetting
{
    public class LocalConfig
    {

        /// <summary>
        /// Path of the file in use; set by LoadConfig and NewLocalConfig and reused by saving,
        /// reloading and the watcher, so all later file operations go to the last path given.
        /// </summary>
        private string CurrentFilePath = "";


        #region 全局变量定义

        /// <summary>
        /// Root of the loaded tree, replaced each time a ConfigRoot element is parsed. Only
        /// GetSettingValue checks IsInitial; the other methods use this field directly, so they
        /// need a prior load.
        /// </summary>
        internal DralaTix.LocalSetting.ConfigRoot rootSection = null;

        /// <summary>
        /// 是否已正确初始化配置
        /// </summary>
        private bool IsInitial = false;

        /// <summary>
        /// 是否为DEBUG模式，如果为DEBUG模式，一旦遇到错误立刻抛异常
        /// </summary>
        public bool IsInDebug = false;

        /// <summary>
        /// 是否需要观察文件的改变
        /// </summary>
        bool NeedWatchConfigFile = false;

        #endregion

        #region 全局事件

        /// <summary>
        /// Current watcher, if any; initConfigWatch disposes it and makes a new one on each
        /// successful load that asks for watching.
        /// </summary>
        ConfigWatching configWatch = null;

        /// <summary>
        /// Raised after a watcher-triggered reload with the file name the watcher reported; Reload
        /// and SaveConfig do not raise it.
        /// </summary>
        public event ConfigChanedHandler ConfigChaned = null;

        #endregion


        public LocalConfig()
        {
        }

        /// <summary>
        /// 以XML文件为参数构建配置
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public int LoadConfig(string xmlFilePath, bool needWatchingConfig)
        {
            // Watching is set up only after a successful load, so an absent or unreadable file
            // leaves any earlier watcher in place and NeedWatchConfigFile unchanged.
            int iReturn = LoadConfig(xmlFilePath);
            if (iReturn == (int)ReturnValue.Sucess)
            {
                //初始化文件协同
                initConfigWatch(needWatchingConfig);
            }
            return iReturn;
        }

        /// <summary>
        /// 以XML文件为参数构建配置
        /// </summary>
        /// <param name="xmlFilePath"></param>
        public int LoadConfig(string xmlFilePath)
        {
            //置为未初始化状态
            IsInitial = false;

            //设置当前文件路径
            CurrentFilePath = xmlFilePath;


            //首先检查xml文件是否存在
            if (!System.IO.File.Exists(CurrentFilePath))
            {
                // IsInitial has already been cleared and CurrentFilePath switched to the new path,
                // so after this failure reads are refused and Reload retries the same absent path.
                if (IsInDebug)
                {
                    throw new Exception("[" + xmlFilePath + "] 文件不存在！");
                }
                else
                {
                    return (int)ReturnValue.XmlDocumentNotExist;
                }
            }

            //读取XML文件
            XMLHelper xmlHelper = new XMLHelper();

            // Any exception while parsing or building the tree, such as malformed XML or a failure
            // registering a name, leaves IsInitial false and becomes LocalConfigError, or is
            // rethrown in debug mode; rootSection may already hold a partly built tree by then.
            try
            {
                xmlHelper.load(CurrentFilePath);
                // The document element is passed with a null parent, which is what makes
                // LoadConfigFromXmlElement create a new ConfigRoot; that element must be named
                // ConfigRoot or ConfigSection for this to happen.
                LoadConfigFromXmlElement(xmlHelper.root, null);

            }
            catch(Exception x)
            {
                if (IsInDebug)
                {
                    throw x;
                }

                return (int)ReturnValue.LocalConfigError;
            }

            // IsInitial is set only here, after the whole tree loaded, and GetSettingValue needs
            // it before serving reads.
            IsInitial = true;
            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// 初始化配置文件协同
        /// </summary>
        /// <param name="NeedWatchConfig"></param>
        internal void initConfigWatch(bool NeedWatchConfig)
        {
            // The previous watcher is disposed before any new one is made, so handlers do not
            // stack up across reloads.
            if (configWatch != null) configWatch.Dispose();

            if (NeedWatchConfig)
            {
                configWatch = new ConfigWatching(new FileInfo(CurrentFilePath));
                configWatch.ConfigChaned += new ConfigChanedHandler(configWatch_ConfigChaned);
            }

            // Kept so that reloads from the watcher, SaveConfig and Reload restore the same
            // watching choice.
            NeedWatchConfigFile = NeedWatchConfig;
        }

        /// <summary>
        /// Reloads with the stored watching choice, which disposes this watcher and creates a fresh
        /// one, then passes the reported file name on to subscribers; the event is raised whatever
        /// code the reload returned.
        /// </summary>
        void configWatch_ConfigChaned(string FileName)
        {
            LoadConfig(CurrentFilePath, NeedWatchConfigFile);

            if (ConfigChaned != null)
            {
                ConfigChaned(FileName);
            }
        }

        /// <summary>
        /// Saves only when the in-memory edit succeeded, and the save rewrites the whole file, not
        /// just this entry.
        /// </summary>
        internal int EditConfigKeyValueWithSaveFile(string configKeyName, object Value)
        {
            int iReturn = EditConfigKeyValueWithoutSaveFile(configKeyName, Value);
            if (iReturn == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }

            return iReturn;
        }

        internal int EditConfigKeyValueWithoutSaveFile(string configKeyName, object Value)
        {
            Type getType = null;
            // This lookup checks that the key exists and that its declared type can be resolved.
            // Unlike SetSettingValue, the resolved type is not compared with Value, so any object
            // can be stored.
            int iReturn = getTypeByConfigKeyName(out getType, configKeyName);

            if (iReturn != (int)ReturnValue.Sucess) return iReturn;

            if (!rootSection.ConfigKeyNameValueList.ContainsKey(configKeyName)) return (int)ReturnValue.ConfigKeyValueNotExist;

            ConfigKeyValue ckv = rootSection.ConfigKeyNameValueList[configKeyName];
            if (ckv == null) return (int)ReturnValue.ConfigKeyValueNotExist;

            ckv.Value = Value;

            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// 根据要获取的配置项值，检测其类型
        /// </summary>
        /// <param name="ConfigKeyName"></param>
        private int getTypeByConfigKeyName(out Type type, string ConfigKeyName)
        {
            // Default so that the out value is typeof(string) on every failure path; callers must
            // test the return code before using it.
            type = typeof(string);
            if (rootSection.ConfigKeyNameValueList.ContainsKey(ConfigKeyName))
            {
                try
                {
                    // ConfigNode maps the entry's ValueType to a .NET Type; a null result and an
                    // exception from that mapping are both reported as ConfigValueTypeChangeError.
                    type = ConfigNode.changedTypeToConfigKeyValueType(rootSection.ConfigKeyNameValueList[ConfigKeyName].ValueType);
                    if (type == null) return (int)ReturnValue.ConfigValueTypeChangeError;
                    return (int)ReturnValue.Sucess;
                }
                catch
                {
                    return (int)ReturnValue.ConfigValueTypeChangeError;
                }
            }
            else
                return (int)ReturnValue.ConfigKeyValueNotExist;
        }

        #region 获取配置项相关
        /// <summary>
        /// 取得指定的配置项值
        /// </summary>
        /// <param name="ConfigKeyName"></param>
        /// <returns></returns>
        public int GetSettingValue<T>(out T getValue, string ConfigKeyName)
        {
            // default(T) is what callers receive on every failure return.
            getValue = default(T);

            if (!IsInitial)
            {
                if (IsInDebug)
                {
                    throw new Exception("获取配置项值错误！ [未初始化配置]");
                }
                else
                {
                    return (int)ReturnValue.LocalConfigNotInitial;
                }
            }

            if (rootSection.ConfigKeyNameValueList.ContainsKey(ConfigKeyName))
            {
                try
                {
                    // The stored object is cast, not converted, so for value types the boxed type
                    // must match T exactly. An entry holding a boxed int read as long throws
                    // InvalidCastException and returns ConfigValueTypeChangeError. A null value
                    // read as a non-nullable value type fails the same way.
                    T value2 = (T)rootSection.ConfigKeyNameValueList[ConfigKeyName].Value;
                    getValue = value2;
                    return (int)ReturnValue.Sucess;
                }
                catch (Exception x)
                {
                    if (IsInDebug)
                    {
                        throw new Exception("获取配置项值错误！ [" + x.Message + "]");
                    }
                    else
                    {
                        return (int)ReturnValue.ConfigValueTypeChangeError;
                    }
                }
            }
            else
            {
                if (IsInDebug)
                {
                    throw new Exception("获取配置项值错误！ [" + ConfigKeyName + "配置项不存在]");
                }
                else
                {
                    return (int)ReturnValue.ConfigKeyValueNotExist;
                }
            }
        }
        /// <summary>
        /// 取得指定的配置项值
        /// </summary>
        /// <param name="ConfigKeyName"></param>
        /// <returns></returns>
        public T GetSettingValue<T>(string ConfigKeyName)
        {
            T t;
            // Turns every non-success code into an exception, whether or not IsInDebug is set,
            // after writing the code to the console.
            int iReturn = GetSettingValue<T>(out t, ConfigKeyName);
            if (iReturn != (int)ReturnValue.Sucess)
            {
                Console.WriteLine("获取配置错误，错误代码【" + iReturn + "】");
                throw new Exception("获取配置错误，错误代码【" + iReturn + "】,请参考ReturnValue Help.DralaTix.LocalSetting.chm");
            }
            return t;
        }

        #endregion

        /// <summary>
        /// 设置配置项的值
        /// </summary>
        /// <param name="KeyName"></param>
        /// <param name="Value"></param>
        public int SetSettingValue(string KeyName, object Value)
        {
            // There is no IsInitial check here, and the entry is found through
            // rootSection.getConfigKeyValue rather than the flat name list.
            ConfigKeyValue obj = rootSection.getConfigKeyValue(KeyName);

            if (obj == null) return (int)ReturnValue.ConfigKeyValueNotExist;

            Type valueType;
            // The type check below runs only when the declared type is found; the value must then
            // match that type.
            if (getTypeByConfigKeyName(out valueType, KeyName) == (int)ReturnValue.Sucess)
            {
                // The runtime type must equal the declared type exactly. With a declared int,
                // passing 5L or an instance of a derived class is rejected, while null always
                // passes the check.
                if (Value != null && Value.GetType() != valueType)
                {
                    if (IsInDebug)
                    {
                        throw new Exception("配置项[" + KeyName + "] 类型转换错误！");
                    }
                    else
                    {
                        return (int)ReturnValue.EditConfigKeyValueTypeError;
                    }
                }
            }

            // Only memory changes; nothing is written until SaveConfig or a WithSaveFile method
            // runs.
            obj.Value = Value;

            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// Saves only on success, and the save rewrites the whole file from rootSection.
        /// </summary>
        internal int AddNewConfigKeyValueWithSaveFile(string ParentKeyName, string ConfigKeyName, ConfigKeyValueType Type, object Value, bool IsUsed, bool AllwaysReload, string Description, string Remark)
        {
            int iRetrun = AddNewConfigKeyValueWithoutSaveFile(ParentKeyName, ConfigKeyName, Type, Value, IsUsed, AllwaysReload, Description, Remark);
            if (iRetrun == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }
            return iRetrun;
        }

        /// <summary>
        /// 添加新的配置项
        /// </summary>
        internal int AddNewConfigKeyValueWithoutSaveFile(string ParentKeyName, string ConfigKeyName, ConfigKeyValueType Type, object Value, bool IsUsed, bool AllwaysReload, string Description, string Remark)
        {
            // The name is trimmed before the duplicate check, so " Port " and "Port" count as the
            // same key; a null name throws here.
            ConfigKeyName = ConfigKeyName.Trim();

            // The duplicate check covers every entry in the tree, not only those under
            // ParentKeyName.
            if (rootSection.CheckExistConfigKeyValue(ConfigKeyName)) return (int)ReturnValue.ConfigKeyValueAlreadyExist;

            ConfigKeyValue kv = new ConfigKeyValue(ParentKeyName, ConfigKeyName, Type, Value, IsUsed, AllwaysReload, Description, Remark);

            return AddNewConfigKeyValueWithoutSaveFile(kv);
        }

        /// <summary>
        /// 添加新的配置项，不保存文件
        /// </summary>
        /// <param name="configKeyValue"></param>
        /// <returns></returns>
        internal int AddNewConfigKeyValueWithoutSaveFile(ConfigKeyValue configKeyValue)
        {
            // This overload does no trimming or duplicate check of its own;
            // rootSection.addConfigKeyValue decides placement and the return code.
            return rootSection.addConfigKeyValue(configKeyValue);
        }

        /// <summary>
        /// 添加新的配置项，并保存文件
        /// </summary>
        /// <param name="configKeyValue"></param>
        /// <returns></returns>
        internal int AddNewConfigKeyValueWithSaveFile(ConfigKeyValue configKeyValue)
        {
            int iRetrun = AddNewConfigKeyValueWithoutSaveFile(configKeyValue);
            if (iRetrun == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }
            return iRetrun;
        }

        /// <summary>
        /// 添加新的配置项
        /// </summary>
        /// <param name="ParentKeyName"></param>
        /// <param name="ConfigKeyName"></param>
        /// <param name="Description"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public int AddNewConfigKeyValueWithSaveFile(string ParentKeyName, string ConfigKeyName, string ValueType, object Value, bool IsUsed, bool AllwaysReload, string Description, string Remark)
        {
            // Enum.Parse is case-sensitive and throws for an unknown name. That exception, and any
            // exception from adding or saving, comes back as AddNewConfigNodeError, even one
            // thrown after the entry was already added in memory.
            try
            {
                ConfigKeyValueType cType = (ConfigKeyValueType)Enum.Parse(typeof(ConfigKeyValueType), ValueType);
                return AddNewConfigKeyValueWithSaveFile(ParentKeyName, ConfigKeyName, cType, Value, IsUsed, AllwaysReload, Description, Remark);
            }
            catch (Exception x)
            {
                if (IsInDebug)
                {
                    throw new Exception("添加新项[" + ConfigKeyName + "]失败！ " + x.Message);
                }
                else
                {
                    return (int)ReturnValue.AddNewConfigNodeError;
                }
            }

        }

        /// <summary>
        /// 添加新的配置项
        /// </summary>
        /// <param name="ParentKeyName"></param>
        /// <param name="ConfigKeyName"></param>
        /// <param name="Description"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public int AddNewConfigKeyValueWithoutSaveFile(string ParentKeyName, string ConfigKeyName, string ValueType, object Value, bool IsUsed, bool AllwaysReload, string Description, string Remark)
        {
            try
            {
                // Same parsing rule as the saving overload; a numeric string such as "1" also
                // parses, even when it matches no named value.
                ConfigKeyValueType cType = (ConfigKeyValueType)Enum.Parse(typeof(ConfigKeyValueType), ValueType);
                return AddNewConfigKeyValueWithoutSaveFile(ParentKeyName, ConfigKeyName, cType, Value, IsUsed, AllwaysReload, Description, Remark);
            }
            catch (Exception x)
            {
                if (IsInDebug)
                {
                    throw new Exception("添加新项[" + ConfigKeyName + "]失败！" + x.Message);
                }
                else
                {
                    return (int)ReturnValue.AddNewConfigNodeError;
                }
            }

        }

        /// <summary>
        /// 编辑配置项
        /// </summary>
        /// <param name="configKeyValue"></param>
        /// <returns></returns>
        internal int ChangeConfigKeyValuetSaveFile(ConfigKeyValue configKeyValue)
        {
            // Writes the file only when the change succeeded.
            int iReturn = ChangeConfigKeyValueWithoutSaveFile(configKeyValue);
            if (iReturn == (int)ReturnValue.Sucess) SaveConfig();
            return iReturn;
        }

        internal int ChangeConfigKeyValueWithoutSaveFile(ConfigKeyValue configKeyValue)
        {
            // Replacing an existing entry is left to rootSection.changeConfigKeyValue, which also
            // decides the return code.
            return rootSection.changeConfigKeyValue(configKeyValue);
        }

        /// <summary>
        /// 从XML节点中加载配置
        /// </summary>
        /// <param name="xmlElement"></param>
        /// <param name="parentConfigSection"></param>
        int LoadConfigFromXmlElement(XmlElement xmlElement, ConfigSection parentConfigSection)
        {
            // The element name alone picks the branch: ConfigRoot or ConfigSection makes a
            // section, and any other element becomes a key value. With a non-null parent, even a
            // ConfigRoot element is loaded as an ordinary section.
            if (xmlElement.LocalName == "ConfigSection" || xmlElement.LocalName == "ConfigRoot")
            {
                //是配置段，或根节点
                ConfigSection configSection;
                if (parentConfigSection != null)
                {
                    //是配置段
                    configSection = new ConfigSection();
                    configSection.LoadFrom(xmlElement);
                    // Each section and entry is recorded twice: in the root's flat lists keyed by
                    // KeyName, used for lookups by name across the tree, and in the parent's child
                    // lists, used when writing. For a ConfigRoot holding section A that holds
                    // entry x, ConfigSectionList gets the root and A, ConfigKeyNameValueList gets
                    // x, and A's KeyValuesList holds x.
                    rootSection.ConfigSectionList.Add(configSection.KeyName, configSection);
                    parentConfigSection.SectionsList.Add(configSection);
                }
                else
                {
                    //是根节点
                    configSection = new ConfigRoot();
                    ((ConfigRoot)configSection).LoadFrom(xmlElement);
                    // Assigned before the children are read, so the recursive calls below register
                    // into this new root's lists.
                    rootSection = (ConfigRoot)configSection;
                    rootSection.ConfigSectionList.Add(configSection.KeyName, configSection);
                }

                foreach (XmlNode childNode in xmlElement.ChildNodes)
                {
                    // Only element nodes are loaded; comment, text and whitespace nodes are skipped.
                    if (childNode.NodeType != XmlNodeType.Element) continue;
                    // Children load in document order, and each section is registered before its
                    // own children.
                    LoadConfigFromXmlElement((XmlElement)childNode, configSection);
                }
            }
            else
            {
                //是配置项
                ConfigKeyValue configKeyValue = new ConfigKeyValue();
                configKeyValue.LoadFrom(xmlElement);
                rootSection.ConfigKeyNameValueList.Add(configKeyValue.KeyName, configKeyValue);
                if (parentConfigSection != null)
                {
                    parentConfigSection.KeyValuesList.Add(configKeyValue);
                }
            }
            // Always Sucess; failures surface only as exceptions, which LoadConfig catches.
            return (int)ReturnValue.Sucess;
        }

        /// <summary>
        /// 删除指定配置段
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        internal int DeleteConfigSectionWithSaveFile(string KeyName)
        {
            int iReturn = DeleteConfigSectionWithoutSaveFile(KeyName);
            if (iReturn == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }
            return iReturn;
        }

        /// <summary>
        /// 删除指定配置段
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public int DeleteConfigSectionWithoutSaveFile(string KeyName)
        {
            try
            {
                // Checking through the root first makes an unknown name give ConfigSectionNotExist
                // rather than whatever removeConfigSection would return.
                if (!rootSection.CheckExistSectionKeyName(KeyName)) return (int)ReturnValue.ConfigSectionNotExist;

                return rootSection.removeConfigSection(KeyName);
            }
            catch (Exception x)
            {
                if (IsInDebug)
                {
                    throw new Exception("删除错误！[" + x.Message + "]");
                }
                return (int)ReturnValue.DeleteConfigSectionError;
            }
        }


        /// <summary>
        /// 删除指定配置项
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        public int DeleteConfigKeyValueWithoutSaveFile(string KeyName)
        {
            try
            {
                // Same pattern as section deletion: an unknown name gives ConfigKeyValueNotExist
                // before removal is tried.
                if (!rootSection.CheckExistConfigKeyValue(KeyName)) return (int)ReturnValue.ConfigKeyValueNotExist;

                return rootSection.removeConfigKeyValue(KeyName);
            }
            catch (Exception x)
            {
                if (IsInDebug)
                {
                    throw new Exception("删除错误！[" + x.Message + "]");
                }
                return (int)ReturnValue.DeleteConfigKeyValueError;
            }
        }

        /// <summary>
        /// 删除指定配置项
        /// </summary>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        internal int DeleteConfigKeyValueWithSaveFile(string KeyName)
        {
            // Writes the file only when the removal succeeded.
            int iReturn = DeleteConfigKeyValueWithoutSaveFile(KeyName);
            if (iReturn == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }
            return iReturn;
        }

        /// <summary>
        /// 保存配置文件
        /// </summary>
        public void SaveConfig()
        {
            // Passing the root always takes the full-rewrite branch of SaveConfigToXmlFile.
            SaveConfigToXmlFile(rootSection);
        }

        /// <summary>
        /// 将结点写入配置文件中
        /// </summary>
        /// <param name="configNode"></param>
        internal void SaveConfigToXmlFile(ConfigNode configNode)
        {
            //简历XML文档对象
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external resources such as an external DTD named by the file are
            // not fetched while loading.
            xmlDocument.XmlResolver = null;
            // The file is read first even on the root branch, so saving still needs
            // CurrentFilePath to exist and hold well-formed XML.
            xmlDocument.Load(CurrentFilePath);


            // For the root, the loaded document is discarded and replaced through the out
            // parameter by one built only from the in-memory tree.
            if (configNode.NodType == ConfigType.ConfigRoot)
            {
                //根节点                
                SaveConfigRootToXmlElement((ConfigRoot)configNode, out xmlDocument);
            }
            else
            {
                //需要找到该节点
                XmlElement findXmlElement;
                if (configNode.NodType == ConfigType.ConfigCategory)
                {
                    // The first element in document order with that KeyName wins, searched by tag
                    // name anywhere in the file.
                    findXmlElement = getConfigSectByFirst(configNode.KeyName, xmlDocument);
                }
                else if (configNode.NodType == ConfigType.ConfigSetting)
                {
                    findXmlElement = getConfigKeyValueByFirst(configNode.KeyName, xmlDocument);
                }
                else throw new Exception("节点格式错误");

                XmlElement parentXmlElement;
                if (findXmlElement != null)
                {
                    //先删除这个节点
                    parentXmlElement = (XmlElement)findXmlElement.ParentNode;
                    // The old element is removed and a rebuilt one is appended to the same parent,
                    // so the node moves to the end of its parent's children.
                    parentXmlElement.RemoveChild(findXmlElement);
                }
                else
                {
                    //查找这个节点的父节点
                    parentXmlElement = getConfigSectByFirst(configNode.ParentKeyName, xmlDocument);
                }

                // When neither the node nor its ParentKeyName section is found, the node is
                // written directly under the document element.
                if (parentXmlElement == null) parentXmlElement = xmlDocument.DocumentElement;

                if (configNode.NodType == ConfigType.ConfigCategory)
                {
                    SaveConfigSectionToXmlElement((ConfigSection)configNode, xmlDocument, parentXmlElement);
                }
                else if (configNode.NodType == ConfigType.ConfigSetting)
                {
                    SaveConfigKeyValueToXmlElement((ConfigKeyValue)configNode, xmlDocument, parentXmlElement);
                }
                else throw new Exception("节点格式错误");
            }


            //保存文件
            xmlDocument.Save(CurrentFilePath);

            // Loading again after writing keeps the tree, IsInitial and the watcher in line with
            // the saved file. Its code is not passed on, so outside debug mode a failure shows
            // only through IsInitial.
            LoadConfig(CurrentFilePath, NeedWatchConfigFile);
        }

        /// <summary>
        /// 添加配置段
        /// </summary>
        /// <param name="ConfigSectionParentKeyName"></param>
        /// <param name="ConfigSectionKeyName"></param>
        /// <param name="Description"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public int AddNewConfigSectionWithSaveFile(string ConfigSectionParentKeyName, string ConfigSectionKeyName,
            string Description, string Remark)
        {
            // Builds the section from the arguments and hands it to the node overload, which adds
            // it in memory and saves on success.
            ConfigSection add = new ConfigSection();
            add.ParentKeyName = ConfigSectionParentKeyName;
            add.Description = Description;
            add.KeyName = ConfigSectionKeyName;
            add.Remark = Remark;
            add.NodType = ConfigType.ConfigSetting;
            return AddNewConfigSectionWithSaveFile(add);
        }

        /// <summary>
        /// 添加配置段
        /// </summary>
        /// <param name="ConfigSectionParentKeyName"></param>
        /// <param name="ConfigSectionKeyName"></param>
        /// <param name="Description"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public int AddNewConfigSectionWithoutSaveFile(string ConfigSectionParentKeyName, string ConfigSectionKeyName,
          string Description, string Remark)
        {
            ConfigSection add = new ConfigSection();
            add.ParentKeyName = ConfigSectionParentKeyName;
            add.Description = Description;
            add.KeyName = ConfigSectionKeyName;
            add.Remark = Remark;
            add.NodType = ConfigType.ConfigSetting;
            return AddNewConfigSectionWithoutSaveFile(add);
        }

        internal int AddNewConfigSectionWithSaveFile(ConfigSection configSection)
        {
            int iReturn = AddNewConfigSectionWithoutSaveFile(configSection);
            if (iReturn == (int)ReturnValue.Sucess)
            {
                SaveConfig();
            }
            return iReturn;
        }

        internal int AddNewConfigSectionWithoutSaveFile(ConfigSection configSection)
        {
            // Placement under the parent key name and duplicate handling are left to
            // rootSection.addConfigSection.
            return rootSection.addConfigSection(configSection);
        }

        XmlElement getConfigSectByFirst(string keyName, XmlDocument xmlDocument)
        {
            XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("ConfigSection");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // GetAttributeNode returns null for an element with no KeyName attribute, so the
                // search throws unless every ConfigSection element before the match carries one.
                if (((XmlElement)xmlNode).GetAttributeNode("KeyName").Value == keyName)
                    return (XmlElement)xmlNode;
            }
            return null;
        }

        XmlElement getConfigKeyValueByFirst(string keyName, XmlDocument xmlDocument)
        {
            // Same first-match search as getConfigSectByFirst, over ConfigKeyValue elements, with
            // the same need for a KeyName attribute.
            XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("ConfigKeyValue");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                if (((XmlElement)xmlNode).GetAttributeNode("KeyName").Value == keyName)
                    return (XmlElement)xmlNode;
            }
            return null;
        }

        /// <summary>
        /// 将配置史保存读到XmlElement中
        /// </summary>
        /// <param name="configRoot"></param>
        void SaveConfigRootToXmlElement(ConfigRoot configRoot, out XmlDocument xmlDocument)
        {
            // The caller's document is replaced, not changed: a fresh document with a UTF-8
            // declaration is built from configRoot alone.
            xmlDocument = new XmlDocument();

            //新建XML定义头
            XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
            xmlDocument.AppendChild(xmlDeclaration);

            XmlElement root;
            //新建根节点
            root = xmlDocument.CreateElement("ConfigRoot");
            configRoot.SaveTo(root);
            xmlDocument.AppendChild(root);

            //添加子节点
            foreach (ConfigSection cs in configRoot.SectionsList)
            {
                // Root-level sections are written in their current list order, then root-level
                // entries; sorting happens only inside SaveConfigSectionToXmlElement.
                SaveConfigSectionToXmlElement(cs, xmlDocument, root);
            }
            foreach (ConfigKeyValue ckv in configRoot.KeyValuesList)
            {
                SaveConfigKeyValueToXmlElement(ckv, xmlDocument, root);
            }
        }

        void SaveConfigSectionToXmlElement(ConfigSection configSection, XmlDocument xmlDocument, XmlElement parentXmlElement)
        {
            XmlElement currentXmlElement;
            //新建子节点
            currentXmlElement = xmlDocument.CreateElement("ConfigSection");

            //写入当前节点信息
            configSection.SaveTo(currentXmlElement);

            parentXmlElement.AppendChild(currentXmlElement);

            //排序
            configSection.SectionsList.Sort();
            //添加子节点
            foreach (ConfigSection cs in configSection.SectionsList)
            {
                // The Sort calls reorder the in-memory lists themselves by the elements' default
                // comparison, so the saved order may differ from the original file, and so may the
                // order after reloading. Subsections are written before entries.
                SaveConfigSectionToXmlElement(cs, xmlDocument, currentXmlElement);
            }

            //排序
            configSection.KeyValuesList.Sort();
            foreach (ConfigKeyValue ckv in configSection.KeyValuesList)
            {
                // Entries follow all subsections of this section in the output.
                SaveConfigKeyValueToXmlElement(ckv, xmlDocument, currentXmlElement);
            }
        }

        void SaveConfigKeyValueToXmlElement(ConfigKeyValue configKeyValue, XmlDocument xmlDocument, XmlElement parentXmlElement)
        {
            XmlElement currentXmlElement;
            //新建子节点
            currentXmlElement = xmlDocument.CreateElement("ConfigKeyValue");


            //写入当前节点信息
            configKeyValue.SaveTo(currentXmlElement);

            // SaveTo fills the element before it is attached; no child elements are written under
            // a key value.
            parentXmlElement.AppendChild(currentXmlElement);
        }
        /// <summary>
        /// 重新加载配置文件
        /// </summary>
        /// <returns></returns>
        public int Reload()
        {
            // Returns LoadConfig's code and keeps the current path and watching choice.
            return LoadConfig(CurrentFilePath, NeedWatchConfigFile);
        }

        public int NewLocalConfig(string xmlFilePath)
        {
            try
            {
                // Save overwrites any existing file at xmlFilePath; the root element is filled
                // from a newly constructed ConfigRoot.
                XmlDocument xmlDocument = new XmlDocument();

                //新建XML定义头
                XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDocument.AppendChild(xmlDeclaration);

                XmlElement root;
                //新建根节点
                root = xmlDocument.CreateElement("ConfigRoot");
                xmlDocument.AppendChild(root);
                ConfigRoot cr = new ConfigRoot();
                cr.SaveTo(root);

                xmlDocument.Save(xmlFilePath);

                // The path switches only after the write succeeded, so a failed write keeps the
                // previous file in use.
                CurrentFilePath = xmlFilePath;
                // Reload's code is not returned: outside debug mode, Sucess means the file was
                // written, and whether it loaded shows only through later reads. In debug mode a
                // reload exception is wrapped as a creation error.
                Reload();
            }
            catch (Exception x)
            {
                if (IsInDebug)
                {
                    throw new Exception("新建配置文件错误！ [" + x.Message + "]");
                }
                else
                {
                    return (int)ReturnValue.SaveError;
                }
            }

            return (int)ReturnValue.Sucess;
        }

    }
}
