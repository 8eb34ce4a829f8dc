/*
 * Builds display lists from enum types by reflection, pairing each member's name and integer value
 * with the text of its DescriptionAttribute. GetDataEnumList and GetCapital go through
 * GetEnumDescription, which falls back to the member name plus a fixed suffix. GetEnumOpt reads
 * the attribute itself and falls back to the bare name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace Bravilia.Report.Model.Common
{
    public class DataEnum
    {
        #region 静态字段和只读字段

        /// <summary>
        /// Keyed by the enum type's full name; the ArrayList built on the first request is the same
        /// instance returned on every later call.
        /// </summary>
        private static Hashtable _enums = new Hashtable();

        #endregion 静态字段和只读字段标签结束
        public static IList GetDataEnumList<T>()
        {
            Type eType = typeof(T);

            // A non-enum type argument yields null, not an empty list.
            if (!eType.IsEnum)
                return null;

            if (_enums.ContainsKey(eType.FullName))
            {
                return (ArrayList)_enums[eType.FullName];
            }

            ArrayList listResult = new ArrayList();

            Array values = Enum.GetValues(eType);
            ListObject objItem;

            // The (int) unboxing cast succeeds only for enums whose underlying type is int; others
            // throw InvalidCastException.
            foreach (var var in values)
            {
                objItem = new ListObject(var.ToString(), (int)var, GetEnumDescription(var));
                listResult.Add(objItem);
            }

            _enums.Add(eType.FullName, listResult);

            return listResult;

        }


        /// <summary>
        /// 获取枚举的描述
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetCapital(object value)
        {
            return GetEnumDescription(value);
        }


        /// <summary>
        /// 获取枚举类子项描述信息
        /// </summary>
        /// <param name="enumSubitem">枚举类子项</param>
        public static string GetEnumDescription(object enumSubitem)
        {
            // Throws InvalidCastException for a non-enum argument.
            enumSubitem = (Enum)enumSubitem;
            string strValue = enumSubitem.ToString();

            // A value with no matching named field, such as an undefined 99 or a combined flags
            // value like "A, B", gets no FieldInfo and takes the fallback.
            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);
            if (fieldinfo != null)
            {
                object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);   //获取描述属性
                if (objs == null || objs.Length == 0)
                {
                    return strValue + "错误未定义";
                }
                else
                {
                    DescriptionAttribute descriptionAttribute = (DescriptionAttribute)objs[0];
                    return descriptionAttribute.Description;
                }
            }
            else
            {
                return strValue + "错误未定义";
            }
        }


        public static List<string[]> GetEnumOpt(Type type)
        {
            List<string[]> opts = new List<string[]>();
            FieldInfo[] fields = type.GetFields();

            // Starts at 1, skipping the first field returned by GetFields.
            for (int i = 1; i < fields.Length; i++)
            {
                // Slot 0 holds the display text, slot 1 the integer value, slot 2 the name; a
                // member Paid = 2 described as "Paid in full" gives {"Paid in full", "2", "Paid"}.
                string[] opt = new string[3];
                FieldInfo field = fields[i];
                opt[1] = ((int)Enum.Parse(type, field.Name)).ToString();
                opt[2] = field.Name;

                object[] objs = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (objs == null || objs.Length == 0)
                {
                    opt[0] = field.Name;
                }
                else
                {
                    DescriptionAttribute descriptionAttribute = (DescriptionAttribute)objs[0];
                    opt[0] = descriptionAttribute.Description;
                }
                opts.Add(opt);
            }

            return opts;
        }
    }
}
