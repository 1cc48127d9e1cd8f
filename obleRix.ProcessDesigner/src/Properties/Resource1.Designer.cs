using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace PortalBuilder.ProcessDesigner.Properties
{
	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resource1
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resource1()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager manager = new ResourceManager("PortalBuilder.ProcessDesigner.Properties.Resource1", typeof(Resource1).Assembly);
					resourceMan = manager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap Insert_Page_Blank
		{
			get
			{
				object obj = ResourceManager.GetObject("Insert_Page_Blank", resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Icon InsertPage
		{
			get
			{
				object obj = ResourceManager.GetObject("InsertPage", resourceCulture);
				return (Icon)obj;
			}
		}

		internal static Icon New
		{
			get
			{
				object obj = ResourceManager.GetObject("New", resourceCulture);
				return (Icon)obj;
			}
		}

		internal static Bitmap New_Page_Blank
		{
			get
			{
				object obj = ResourceManager.GetObject("New_Page_Blank", resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Bitmap Preview_Page_Blank
		{
			get
			{
				object obj = ResourceManager.GetObject("Preview_Page_Blank", resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Icon PreviewPage
		{
			get
			{
				object obj = ResourceManager.GetObject("PreviewPage", resourceCulture);
				return (Icon)obj;
			}
		}

		internal static Bitmap Select_Page_Blank
		{
			get
			{
				object obj = ResourceManager.GetObject("Select_Page_Blank", resourceCulture);
				return (Bitmap)obj;
			}
		}

		internal static Icon SelectPage
		{
			get
			{
				object obj = ResourceManager.GetObject("SelectPage", resourceCulture);
				return (Icon)obj;
			}
		}
	}
}
