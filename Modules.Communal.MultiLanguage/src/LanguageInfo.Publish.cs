namespace Modules.Communal.MultiLanguage
{
	/// <summary>
	/// The texts of the New Project window's engine options and of the CCF agreement (the same
	/// texts as the launcher's LauncherLanguage).
	/// </summary>
	public static partial class LanguageInfo
	{
		/// <summary>
		/// LanguageOption.GetValueBykey finds these fields by name; after a rename, a lookup by the
		/// old name returns that name itself.
		/// </summary>
		public static string Dialog_ButtonAgree = "同意";
		public static string Dialog_ButtonDontAgree = "不同意";
		public static string Dialog_CCF_Treaty = "协议";
		public static string Dialog_CCF_FullTreaty = "INTEL® COMMON CONNECTIVITY FRAMEWORK 协议";
		public static string Dialog_CCF_Info = "若您希望选择使用INTEL® COMMON CONNECTIVITY FRAMEWORK，您需要同意本协议";
		public static string Dialog_New_CodeSetting = "项目设置";
		public static string Dialog_New_CodeTool = "编程工具";
		public static string Dialog_New_CreateSolnoria = "生成Solnoria2d-x项目";
		public static string Dialog_New_EnginePath = "引擎路径";
		public static string Dialog_New_Environment = "运行环境";
		public static string Dialog_New_PackageName = "包名";
		public static string Dialog_New_UseCodeIDE = "使用Solnoria Code IDE";
		public static string Dialog_New_UseSourceCode = "生成引擎源代码拷贝";
		/// <summary>
		/// States the package-name rule: letters, digits and underscores, no spaces, parts
		/// separated by ".", no trailing ".", and at least two parts.
		/// </summary>
		public static string MessageBox173_PkgRestrain = "包名只能是字母(a-z A-Z)，数字(0-9)，下划线(_)的组合，并且之间不能包含空格，以“.”分隔，不能以“.”结束，至少两层";
		public static string MessageBox176_PlsSlctSolnoria = "请选择Solnoria2d-x引擎代码";
		public static string MessageBox177_PlsSlctRightLanguage = "请选择正确的项目语言";
		public static string MessageBox178_SolnoriaPathInvalid = "引擎路径无效，请检查目标路径是否存在Solnoria2d-x引擎";
		/// <summary>
		/// For engine version 3.0, the project path may not contain Chinese or other special
		/// characters.
		/// </summary>
		public static string MessageBox204_Solnoria3InputLimit = "使用Solnoria2d-x 3.0版本时，项目路径中不能包含中文或其它特殊字符";
		/// <summary>
		/// The same limit for the engine path, which also may not contain spaces.
		/// </summary>
		public static string MessageBox211_Solnoria3CodePathLimit = "使用3.0版本的引擎时，引擎路径中不能包含中文、空格或其它特殊字符";
	}
}
