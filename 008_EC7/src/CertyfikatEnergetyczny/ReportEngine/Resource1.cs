using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace CertyfikatEnergetyczny.ReportEngine;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
public class Resource1
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal Resource1()
	{
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public static ResourceManager ResourceManager
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (object.ReferenceEquals(resourceMan, null))
			{
				ResourceManager value = new ResourceManager("CertyfikatEnergetyczny.ReportEngine.Resource1", typeof(Resource1).Assembly);
				resourceMan = value;
			}
			return resourceMan;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public static CultureInfo Culture
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return resourceCulture;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			resourceCulture = value;
		}
	}

	public static string _ => ResourceManager.GetString("\u0001", resourceCulture);

	public static string _1 => ResourceManager.GetString("\u0002", resourceCulture);

	public static string _2 => ResourceManager.GetString("\u0003", resourceCulture);

	public static string _3 => ResourceManager.GetString("\u0005", resourceCulture);

	public static string _4 => ResourceManager.GetString("\u0006", resourceCulture);

	public static string Af => ResourceManager.GetString("\a", resourceCulture);

	public static string EmptyTemplate => ResourceManager.GetString("\b", resourceCulture);

	public static string FileDirName => ResourceManager.GetString("\n", resourceCulture);

	public static string FileProfileName => ResourceManager.GetString("\u000e", resourceCulture);

	public static string kWhNam2rok => ResourceManager.GetString("\u0012", resourceCulture);

	public static string Logo => ResourceManager.GetString("\u0015", resourceCulture);

	public static string m2 => ResourceManager.GetString("\u0016", resourceCulture);

	public static string MissingDataForDiagram => ResourceManager.GetString("\u0018", resourceCulture);

	public static string Nawias => ResourceManager.GetString("\u0019", resourceCulture);

	public static string Nowy => ResourceManager.GetString("\u001a", resourceCulture);

	public static string RaportFile => ResourceManager.GetString("\u001c", resourceCulture);

	public static string ReportPicture => ResourceManager.GetString("\u001d", resourceCulture);

	public static string Stary => ResourceManager.GetString("\u001e", resourceCulture);

	public static string stCelsjusza => ResourceManager.GetString("\u001f", resourceCulture);

	public static string TempDir => ResourceManager.GetString(" ", resourceCulture);

	public static string TemplatePath_1 => ResourceManager.GetString("!", resourceCulture);

	public static string TemplatePath_2 => ResourceManager.GetString("\"", resourceCulture);

	public static string TemplatePath_3 => ResourceManager.GetString("#", resourceCulture);

	public static string TemplatePath_4 => ResourceManager.GetString("$", resourceCulture);

	public static string TemplatePath_CoolLightProfile => ResourceManager.GetString("%", resourceCulture);

	public static string TemplatePath_CoolProfile => ResourceManager.GetString("&", resourceCulture);

	public static string TemplatePath_LightProfile => ResourceManager.GetString("\t", resourceCulture);

	public static string TemplatePath_Profile => ResourceManager.GetString("\r", resourceCulture);

	public static string TemplatePath_Report => ResourceManager.GetString("\u000f", resourceCulture);

	public static string TemplatePathHot_Report => ResourceManager.GetString("\u0010", resourceCulture);

	public static string TemplatePathPrint_1 => ResourceManager.GetString("\u0011", resourceCulture);

	public static string TemplatePathPrint_2 => ResourceManager.GetString("\u0013", resourceCulture);

	public static string TemplatePathPrint_3 => ResourceManager.GetString("\u0014", resourceCulture);

	public static string TemplatePathPrint_4 => ResourceManager.GetString("\u0017", resourceCulture);

	public static string TemplatePathZone_CoolLightProfile => ResourceManager.GetString("'", resourceCulture);

	public static string TemplatePathZone_CoolProfile => ResourceManager.GetString("(", resourceCulture);

	public static string TemplatePathZone_LightProfile => ResourceManager.GetString(")", resourceCulture);

	public static string TemplatePathZone_Profile => ResourceManager.GetString("*", resourceCulture);

	public static string TemplatePrint_CoolLightProfile => ResourceManager.GetString("+", resourceCulture);

	public static string TemplatePrint_CoolProfile => ResourceManager.GetString(",", resourceCulture);

	public static string TemplatePrint_LightProfile => ResourceManager.GetString("-", resourceCulture);

	public static string TemplatePrint_Profile => ResourceManager.GetString(".", resourceCulture);

	public static string TemplatePrintZone_CoolLightProfile => ResourceManager.GetString("/", resourceCulture);

	public static string TemplatePrintZone_CoolProfile => ResourceManager.GetString("0", resourceCulture);

	public static string TemplatePrintZone_LightProfile => ResourceManager.GetString("1", resourceCulture);

	public static string TemplatePrintZone_Profile => ResourceManager.GetString("4", resourceCulture);

	public static string Wymagania => ResourceManager.GetString("2", resourceCulture);

	public static string Wynik => ResourceManager.GetString("\u0004", resourceCulture);
}
