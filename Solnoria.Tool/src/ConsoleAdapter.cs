/*
 * Console output helpers that set the cursor position and color before writing, then reset the
 * color.
 */
using System;

namespace Solnoria.Tool
{
	public static class ConsoleAdapter
	{
		public static void Write(string message, int cursorLeft = 0, int cursorTop = 0, ConsoleColor color = ConsoleColor.White)
		{
			SetConsoleStyle (cursorLeft, cursorTop, color);
			Console.Write(message);
			Console.ResetColor();
		}

		public static void WriteLine(string message, int cursorLeft = 0, int cursorTop = 0, ConsoleColor color = ConsoleColor.White)
		{
			SetConsoleStyle (cursorLeft, cursorTop, color);
			Console.WriteLine(message);
			Console.ResetColor();
		}

		public static void SetConsoleStyle(int cursorLeft = 0, int cursorTop = 0, ConsoleColor color = ConsoleColor.White)
		{
			// White and 0 mean "leave as is", so these can't force white text or move to column or
			// row 0; Write("-h", 8) writes at column 8 of the current row.
			if (color != ConsoleColor.White)
				Console.ForegroundColor = color;
			if (cursorLeft > 0)
				Console.SetCursorPosition (cursorLeft, System.Console.CursorTop);
			if (cursorTop > 0)
				Console.SetCursorPosition (System.Console.CursorLeft, cursorTop);
		}
	}
}
