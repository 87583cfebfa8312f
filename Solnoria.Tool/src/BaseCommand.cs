/*
 * Base for console commands: Command_Execute answers a lone -h or --help by printing help, and
 * otherwise passes the whole argument array to OnRun. Help layout pairs WriteCommandHeader with
 * WriteCommandBody, which share _isNewLine so that an over-wide header pushes the body to the next
 * line.
 */
using System;
using System.Text;

namespace Solnoria.Tool
{
	public class BaseCommand :ICommand
	{
		#region ICommand Implementation

		public virtual string Name {
			get {
				return "";
			}
		}

		public virtual string Description {
			get {
				return "";
			}
		}

		public virtual string Format {
			get {
				return "";
			}
		}

		bool _isNewLine = false;

		public int Command_Execute (string[] args)
		{
			// args[0] is the command key itself, so help is shown only for exactly two arguments,
			// such as "publish -h"; "publish -f x -h" goes to OnRun.
			if (args.Length == 2 &&
				(args [1] == "-h" || args [1] == "--help")) 
			{
				OnPrintHelp ();
				return 0;
			} 
			return OnRun (args);
		}

		#endregion

		protected virtual int OnRun(string[] args)
		{
			return 0;
		}

		protected virtual void OnPrintHelp()
		{
			Console.WriteLine (Format);
		}

		/// <summary>
		/// Pads the indented header to headerWidth columns; if the indent and command fill that or
		/// more, the body starts on the next line instead.
		/// </summary>
		protected void WriteCommandHeader(string command,int headerWidth = 25,int indent = 2)
		{
			_isNewLine = false;
			StringBuilder sb = new StringBuilder (command);
			for (int i = 0; i < indent; i++) {
				sb.Insert (0," ");
			}
			// With "-f --file" (9 chars), width 25 and indent 2, this is 14, so the header ends at
			// column 25, where the body begins.
			int length = headerWidth - indent - command.Length;
			if (length > 0) {
				for (int i = 0; i < length; i++) {
					sb.Append (" ");
				}
			} 
			else
			{
				_isNewLine = true;
			}
			Console.Write (sb.ToString ());
		}

		protected void WriteCommandBody(string body,int bodyWidth = 50,int indent = 25)
		{
			body = body.Replace ("\r", " ").Replace ("\n", " ");
			if (_isNewLine) {
				Console.WriteLine ("");
				_isNewLine = false;
			}
			long length = body.Length;
			int chunkLength;
			// i steps by bodyWidth while length counts what is left: 120 characters at width 50
			// print as 50, 50 and 20, each at column indent on its own line, and a chunk that
			// splits two ASCII letters gets a trailing hyphen.
			for (int i = 0; length > 0;) {
				if (length >= bodyWidth) {
					chunkLength = bodyWidth;
					length = length - bodyWidth;
				} 
				else
				{
					chunkLength = (int)length;
					length = 0;
				}
				string chunk = body.Substring (i, chunkLength);
				if (length > 0) {
					char lastChar = body[i + chunkLength - 1];
					char nextChar = body[i + chunkLength];
					if (!string.IsNullOrEmpty(lastChar.ToString())
						&& !string.IsNullOrEmpty(nextChar.ToString())
						&& (lastChar >= 'a' && lastChar <= 'z' || lastChar >= 'A' && lastChar <= 'Z')
						&& ((nextChar >= 'a' && nextChar <= 'z') || (nextChar >= 'A' && nextChar <= 'Z')) ) 
					{
						chunk = chunk + "-";
					}
				}

				Console.SetCursorPosition (indent, Console.CursorTop);
				Console.WriteLine (chunk);
				i = i + bodyWidth;
			}
		}


	}
}
