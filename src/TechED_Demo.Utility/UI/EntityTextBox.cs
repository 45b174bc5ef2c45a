/*
 * A TextBox that carries the entity binding used by the reflection helpers in its view state: the
 * entity's full type name, the property name and an optional display format. A missing view-state
 * entry becomes a default, so EntityType and EntityPropertyValueFormat return an empty string
 * instead of null.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace TechED_Demo.Utility.UI
{
    /// <summary>
    /// EntityTextBox
    /// EntityTextBox控件,继承TextBox
    /// </summary>
    /// <remarks>
    /// 添加EntityType、EntityPropertyName等属性，
    /// 控件配合实体可处理
    /// </remarks>
    [DefaultProperty("Text"), ToolboxData("<{0}:EntityTextBox runat=server></{0}:EntityTextBox>")]
    public class EntityTextBox : TextBox
    {
        /// <summary>
        /// EntityType
        /// 实体类型
        /// </summary>
        [Category("Entity")]
        public string EntityType
        {
            get
            {
                String s = (String)ViewState["EntityType"];
                return ((s == null) ? String.Empty : s);
            }
            set
            {
                ViewState["EntityType"] = value;
            }
        }
        /// <summary>
        /// EntityPropertyName
        /// 实体属性名称
        /// </summary>
        [Category("Entity")]
        public string EntityPropertyName
        {
            get
            {
                String s = (String)ViewState["EntityPropertyName"];
                // With no stored name, the ID minus its first three characters is used, so an ID
                // of "txtUserName" binds to "UserName". An ID shorter than three characters makes
                // Substring throw.
                return ((s == null) ? this.ID.Substring(3) : s);
            }
            set
            {
                ViewState["EntityPropertyName"] = value;
            }
        }
        /// <summary>
        /// EntityPropertyValueFormat
        /// 实体属性显示格式
        /// </summary>
        [Category("Entity")]
        public string EntityPropertyValueFormat
        {
            get
            {
                String s = (String)ViewState["EntityPropertyValueFormat"];
                return ((s == null) ? string.Empty : s);
            }
            set
            {
                ViewState["EntityPropertyValueFormat"] = value;
            }
        }
    }
}
