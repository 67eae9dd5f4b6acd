using System.Drawing;
namespace TellaLin.Dialoge
{
	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	public partial class frmMyDlg
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("TellaLin.Dialoge.frmMyDlg", typeof(frmMyDlg).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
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

		internal static Point bindingSourceNumSpaces_TrayLocation => ((Point)(ResourceManager.GetObject("bindingSourceNumSpaces.TrayLocation", resourceCulture)));

		internal static string button6_ToolTip => ResourceManager.GetString("button6.ToolTip", resourceCulture);

		internal static Point colorDialog1_TrayLocation => ((Point)(ResourceManager.GetObject("colorDialog1.TrayLocation", resourceCulture)));

		internal static string eulaRichTextBox_Text => ResourceManager.GetString("eulaRichTextBox.Text", resourceCulture);

		internal static Point profilemenuStrip_TrayLocation => ((Point)(ResourceManager.GetObject("profilemenuStrip.TrayLocation", resourceCulture)));

		internal static Point settingsmenuStrip_TrayLocation => ((Point)(ResourceManager.GetObject("settingsmenuStrip.TrayLocation", resourceCulture)));

		internal static Point teammenuStrip_TrayLocation => ((Point)(ResourceManager.GetObject("teammenuStrip.TrayLocation", resourceCulture)));

		internal static Point toolsStrip1_TrayLocation => ((Point)(ResourceManager.GetObject("toolsStrip1.TrayLocation", resourceCulture)));

		internal static Point toolTipOption_TrayLocation => ((Point)(ResourceManager.GetObject("toolTipOption.TrayLocation", resourceCulture)));
	}
}
