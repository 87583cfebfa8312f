/*
 * Adds exception-taking overloads to Log; Debug and Info append the exception's text to the
 * message.
 */
using System;

namespace DorreNix.Basic
{
	public partial class Log
	{
		public void Error (Exception ex)
		{
			Error (ex.Message, ex);
		}

		public void Debug (string message, Exception ex)
		{
			Debug (message + " " + ex);
		}

		public void Info (string message, Exception ex)
		{
			Info (message + " " + ex);
		}
	}
}
