/*
 * Node type through which the add-in engine exposes each command's attribute data and creates its
 * instance.
 */
using Mono.Addins;

namespace Solnoria.Tool
{
	public class CommandExtensionNode : TypeExtensionNode<CommandExtensionAttribute>
	{
		public CommandExtensionNode ()
		{
		}
	}
}
