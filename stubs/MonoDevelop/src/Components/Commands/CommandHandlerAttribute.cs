// Stand-in for MonoDevelop.Components.Commands.CommandHandlerAttribute and CommandUpdateHandlerAttribute
// (MonoDevelop IDE platform): they mark the methods that run and update a command on a command target.
using System;

namespace MonoDevelop.Components.Commands
{
	/// <summary>
	/// The method, with no parameters, runs the command when the command reaches its object.
	/// </summary>
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)]
	public class CommandHandlerAttribute : Attribute
	{
		public CommandHandlerAttribute (object commandId)
		{
			CommandId = commandId;
		}

		public object CommandId { get; private set; }
	}

	/// <summary>
	/// The method, taking a CommandInfo, says whether the command is enabled on its object.
	/// </summary>
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = true)]
	public class CommandUpdateHandlerAttribute : Attribute
	{
		public CommandUpdateHandlerAttribute (object commandId)
		{
			CommandId = commandId;
		}

		public object CommandId { get; private set; }
	}

	/// <summary>
	/// The state of a command on one target: Bypass passes the command on to the next target.
	/// </summary>
	public class CommandInfo
	{
		public bool Enabled { get; set; }
		public bool Bypass { get; set; }
	}

	/// <summary>
	/// An object that names the next object a command goes to when it does not handle it.
	/// </summary>
	public interface ICommandRouter
	{
		object GetNextCommandTarget ();
	}
}
