/*
 * Options for a new project: its script language and compiler type.
 */
namespace Modules.Communal.SolnoriaAdapter
{
	public enum EnumProjectLanguage
	{
		CPP,
		Lua,
		JavaScript,
		None
	}

	public enum ECompilerType
	{
		Original = 0,
		DEFAULT = Original,
		Gcc = 1,
		Gco = 2
	}
}
