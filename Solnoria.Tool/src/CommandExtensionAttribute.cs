/*
 * Registers a command class as an add-in extension. Its key, description and default flag are
 * stored as node attributes, which the constructor's NodeAttribute parameters map by position, as
 * in [CommandExtension("publish", "...", true)].
 */
using System;
using Mono.Addins;

namespace Solnoria.Tool
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]

	public class CommandExtensionAttribute : CustomExtensionAttribute
	{
		[NodeAttribute("IsDefault")]
		public bool IsDefault
		{
			get;
			private set;
		}

		[NodeAttribute("CommandKey")]
		public string CommandKey
		{
			get;
			private set;
		}

		[NodeAttribute("Description")]
		public string Description
		{
			get;
			private set;
		}

		public CommandExtensionAttribute()
		{
		}

		public CommandExtensionAttribute([NodeAttribute("CommandKey")] string commandKey, [NodeAttribute("Description")] string description,[NodeAttribute("IsDefault")] bool isDefault)
		{
			this.CommandKey = commandKey;
			this.Description = description;
			this.IsDefault = isDefault; 
		}
	}

}
