using System;
using System.Collections.Generic;
using Mono.Addins;
using DorreNix.Basic;

namespace Solnoria.Tool
{
	public class CommandManager 
	{
		public IEnumerable<CommandExtensionNode> CommandList{
			get{
				return commandCollection == null ? null : commandCollection.Values;
			}
		}

		Dictionary<string, CommandExtensionNode> commandCollection; 
		/// <summary>
		/// Built once by the static constructor, which loads every command node on first use.
		/// </summary>
		static CommandManager g;
		public static CommandManager Instance {
			get { return g; } 
			private set { g = value; }
		}

		static CommandManager ()
		{
			Instance = new CommandManager ();
		}

		CommandManager ()
		{
			LoadCommandType ();
		}

		void LoadCommandType()
		{
			try {
				var nodeList = AddinManager.GetExtensionNodes<CommandExtensionNode>(typeof(ICommand));
				commandCollection = new Dictionary<string, CommandExtensionNode>();
				foreach (var item in nodeList) {
					// Keys are lower-cased; a duplicate key makes Add throw, and the catch leaves
					// the commands added so far.
					commandCollection.Add (item.Data.CommandKey.ToLower(), item);
				}
			} catch(Exception e) {
				LogConfig.Logger.Error ("Load command type failed.", e);
			}
		}

		public ICommand CreateObject(string commandKey)
		{
			CommandExtensionNode node;
			// If loading threw before the dictionary was created, this throws on null.
			commandCollection.TryGetValue (commandKey.ToLower(), out node);
			if (node == null)
				return null;
			var command = node.CreateInstance () as ICommand;
			return command;
		}
	}
}
