using System;

namespace DorreNix.Core.Commands
{
	/// <summary>
	/// A command raised with a parameter; its handlers get the parameter.
	/// </summary>
	public class ParameterCommand
	{
		public event Action<object> Executed;

		public void RaiseExecute (object parameter)
		{
			Executed?.Invoke (parameter);
		}
	}

	public static partial class GlobalCommand
	{
		/// <summary>
		/// Opens the project settings at the page that its EnumProjectSetting parameter names.
		/// </summary>
		public static readonly ParameterCommand ProjectSettingCmd = new ParameterCommand ();
	}
}

namespace DorreNix.Core.Projects.Cmd
{
	/// <summary>
	/// The pages of the project settings.
	/// </summary>
	public enum EnumProjectSetting
	{
		Android,
		iOS,
		SolnoriaCodeIDE
	}
}
