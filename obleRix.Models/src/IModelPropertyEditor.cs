/*
 * Internal contract for a Windows Forms editor of one model's properties: the host sets Model,
 * places the returned Control in its own UI, and can use Icon, Description and Type to present or
 * choose among editors. Being internal, it is visible only inside this assembly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 定义提供模型属性编辑的资料结构
    /// </summary>
    interface IModelPropertyEditor
    {
        /// <summary>
        /// 获得或设定用来编辑的模型物件
        /// </summary>
        IBaseModel Model
        {
            get;
            set;
        }

        /// <summary>
        /// 获得编辑控件
        /// </summary>
        Control Control
        {
            get;
        }

        /// <summary>
        /// 获得或设定编辑器图示
        /// </summary>
        Bitmap Icon
        {
            get;
            set;
        }

        /// <summary>
        /// 获得编辑器描述
        /// </summary>
        string Description
        {
            get;
        }

        /// <summary>
        /// 获得编辑器的类别
        /// </summary>
        /// <value>定义编辑器的类别名称</value>
        string Type
        {
            get;
        }
    }
}
