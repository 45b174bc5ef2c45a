/*
 * Copies values between entity objects and EntityTextBox controls by reflection, in both
 * directions. Each box names its entity by full type name and its property by name. Reading
 * formats the property value into Text, and writing trims Text, parses it to the property's type
 * and assigns it. The batch methods visit only the direct children of a container, so boxes nested
 * inside another child are not reached. The overload without a ref argument creates a new T, fills
 * it and returns it.
 */
using System;
using System.Web.UI;
using TechED_Demo.Utility.UI;
using TechED_Demo.Utility;
using System.Reflection;

namespace TechED_Demo.Utility.ExtenMethods
{
    /// <summary>
    /// ExtenWebUI
    /// 扩展方法（得到、显示各种控件传入的参数）
    /// </summary>
    public static class ExtenWebUI
    {
        #region EntityTextBox ReadProperty/WriteProperty
        /// <summary>
        /// ReadPropertyToTextBox
        /// 读取实体的属性，写入到TextBox
        /// </summary>
        public static void ReadPropertyToTextBox<T>(this EntityTextBox txtControl, T obj)
        {
            // Acts only when the box's EntityType equals T's full name, such as
            // "MyApp.Models.User", so one container can hold boxes for several entity types.
            if (txtControl.EntityType == typeof(T).FullName)
            {
                // GetProperty returns null when no public property has that name, and the GetValue
                // call then throws.
                object value = typeof(T).GetProperty(txtControl.EntityPropertyName).GetValue(obj, null);
                string format = txtControl.EntityPropertyValueFormat;
                // A null property value leaves the box's existing Text untouched instead of
                // clearing it.
                if (value != null)
                {
                    // With no format the value's ToString is used; otherwise it is a composite
                    // format such as "{0:N2}", which turns 1234.5 into "1,234.50" under an en-US
                    // culture.
                    if (string.IsNullOrEmpty(format))
                        txtControl.Text = value.ToString();
                    else
                        txtControl.Text = string.Format(format, value); 
                } 
            } 
        }

        /// <summary>
        /// ReadPropertyToTextBox
        /// 读取实体的属性，写入到TextBox
        /// </summary>
        /// <typeparam name="T">实体类型</typeparam>
        /// <param name="txtControl">EntityTextBox类型参数</param>
        /// <param name="obj">T类型参数</param>
        /// <param name="format">格式</param>
        /// <remarks>重载，可通过指定格式 如{0:C10}写入TextBox</remarks>
        public static void ReadPropertyToTextBox<T>(this EntityTextBox txtControl, T obj,string format)
        {
            if (txtControl.EntityType == typeof(T).FullName)
            {
                object value = typeof(T).GetProperty(txtControl.EntityPropertyName).GetValue(obj, null);
                if (value != null)
                    txtControl.Text = string.Format( format,value);
            }
        }

        /// <summary>
        /// ReadAllPropertyToTextBox
        /// 读取实体的所有属性，写入到所有TextBox（批量读实体的属性）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="currentControl"></param>
        /// <remarks>注意，实体可以不和TextBox一一对应。
        /// 实体可以只有部分属性和TextBox对应</remarks>
        public static void ReadAllPropertyToTextBox<T>(this Control currentControl, T obj)
        {
            // For each direct child that is an EntityTextBox, the single-box read does the type
            // check.
            foreach (var control in currentControl.Controls)
            {
                if (control is EntityTextBox)
                {
                    EntityTextBox ctr = (EntityTextBox)control;
                    ReadPropertyToTextBox<T>(ctr, obj);
                }
            }
        }

        /// <summary>
        /// WritePropertyFromTextBox
        /// TextBox写入到实体属性
        /// </summary>
        public static void WritePropertyFromTextBox<T>(this EntityTextBox txtControl, ref T obj)
        {
            // Text is trimmed, so whitespace-only input counts as empty and leaves the property
            // unchanged.
            string value = txtControl.Text.Trim();
            string lblName = txtControl.EntityPropertyName ;
            PropertyInfo p = typeof(T).GetProperty(lblName);
            if (!string.IsNullOrEmpty(value))
            {
                Object o;
                // For a nullable property such as int? the underlying type picks the parser, so
                // "42" becomes an int that SetValue stores into the int? property.
                Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                // Each Parse uses the current culture and throws FormatException or
                // OverflowException on bad input. For example, "300" overflows a Byte property,
                // and Boolean accepts only "true" or "false" in any letter case.
                switch (type.FullName)
                {
                    case "System.SByte":
                        o = SByte.Parse(value);
                        break;
                    case "System.Byte":
                        o = Byte.Parse(value);
                        break;
                    case "System.Int16":
                        o = Int16.Parse(value);
                        break;
                    case "System.UInt16":
                        o = UInt16.Parse(value);
                        break;
                    case "System.Int32":
                        o = Int32.Parse(value);
                        break;
                    case "System.UInt32":
                        o = UInt32.Parse(value);
                        break;
                    case "System.Int64":
                        o = Int64.Parse(value);
                        break;
                    case "System.UInt64":
                        o = UInt64.Parse(value);
                        break;
                    case "System.Single":
                        o = Single.Parse(value);
                        break;
                    case "System.Double":
                        o = Double.Parse(value);
                        break;
                    case "System.Decimal":
                        o = Decimal.Parse(value);
                        break;
                    case "System.DateTime":
                        o = DateTime.Parse(value);
                        break;
                    case "System.Guid":
                        o = new Guid(value);
                        break;
                    case "System.Boolean":
                        o = Boolean.Parse(value);
                        break;
                    default:
                        // Enums parse by member name or numeric string; any other type receives
                        // the trimmed string itself, which SetValue accepts only for string or
                        // object properties.
                        o = type.IsEnum ? Enum.Parse(type, value) : value;
                        break;
                }
                p.SetValue(obj, o, null);
            }
        }


        /// <summary>
        /// WriteAllPropertyFromTextBox
        /// TextBox批量写入到实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="currentControl"></param>
        /// <param name="obj"></param>
        public static void WriteAllPropertyFromTextBox<T>(this Control currentControl, ref T obj)
        {
            foreach (var ctr in currentControl.Controls)
            {
                if (ctr is EntityTextBox)
                {
                    EntityTextBox txt = (EntityTextBox)ctr;
                    // The type check is made here because the single-box write does not compare
                    // EntityType itself.
                    if (txt.EntityType == typeof(T).FullName)
                    {
                        WritePropertyFromTextBox<T>(txt, ref obj);
                    }
                }
            }
        }

        /// <summary>
        /// WriteAllPropertyFromTextBox
        /// TextBox批量写入到实体
        /// </summary>
        /// <returns>实体，实体的属性值来自调用控件上TextBox新</returns>
        public static T WriteAllPropertyFromTextBox<T>(this Control currentControl) where T : new()
        {
            // Properties without a matching non-empty box keep the values the parameterless
            // constructor gave them.
            T obj = new T();
            currentControl.WriteAllPropertyFromTextBox<T>(ref obj);
            return obj;
        }
        #endregion

    }
}
