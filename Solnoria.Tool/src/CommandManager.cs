/*
 * Process-wide registry of commands, filled once when the static constructor first runs: add-in
 * nodes registered under ICommand are indexed by lower-cased key. CreateObject builds a new
 * command instance on each call, or returns null for an unknown key. If loading throws, the error
 * is logged and the registry stays empty.
 */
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
		static CommandManager instance;
		public static CommandManager Instance {
			get { return instance; } 
			private set { instance = value; }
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
			commandCollection = new Dictionary<string, CommandExtensionNode>();
			try {
				var nodeList = AddinManager.GetExtensionNodes<CommandExtensionNode>(typeof(ICommand));
				foreach (var item in nodeList) {
					// Keys are lower-cased; a command without a key is skipped, and of two with the
					// same key the first one stays.
					if (!string.IsNullOrEmpty (item.Data.CommandKey) && !commandCollection.ContainsKey (item.Data.CommandKey.ToLower()))
						commandCollection.Add (item.Data.CommandKey.ToLower(), item);
				}
			} catch(Exception e) {
				LogConfig.Logger.Error ("Load command type failed.", e);
			}
		}

		public ICommand CreateObject(string commandKey)
		{
			CommandExtensionNode node;
			// The lookup lower-cases too, so "Publish" and "PUBLISH" both find "publish".
			commandCollection.TryGetValue (commandKey.ToLower(), out node);
			if (node == null)
				return null;
			return node.CreateInstance () as ICommand;
		}
	}
}
