/*
 * Contract for commands that the add-in engine discovers through CommandExtensionAttribute and
 * CommandExtensionNode.
 */
using System;
using Mono.Addins;

namespace Solnoria.Tool
{
	[TypeExtensionPoint(ExtensionAttributeType = typeof(CommandExtensionAttribute),NodeType = typeof(CommandExtensionNode))]

	public interface ICommand
	{
		string Name{get;}

		string Description{ get; }

		string Format { get; }

		/// <summary>
		/// Receives every argument, command key first, and returns the process exit code.
		/// </summary>
		int Command_Execute(String[] args);
	}
}
