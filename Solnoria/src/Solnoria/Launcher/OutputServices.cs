/*
 * Relays text messages to any subscribers of Output; when there are none, Info simply drops the
 * message.
 */
using System;

namespace Solnoria.Launcher
{
	public static class OutputServices
	{
		public static event Action<string> Output;

		public static void Info(string info)
		{
			Action<string> handler = Output;
			if (handler != null)
				handler.Invoke(info);
		}
	}
}
