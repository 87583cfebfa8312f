using System.Text.RegularExpressions;

namespace Gtk
{
	/// <summary>
	/// Text rules for names and paths the user types.
	/// </summary>
	public static class RegexModel
	{
		/// <summary>
		/// Any Chinese character (the CJK block U+4E00..U+9FA5).
		/// </summary>
		public static bool IsHaveChinese (string text)
		{
			return Regex.IsMatch (text, "[\u4e00-\u9fa5]");
		}

		/// <summary>
		/// A Windows device name (aux, prn, con, nul, com0-com9, lpt0-lpt9), in any case, alone or
		/// before an extension.
		/// </summary>
		public static bool IsHasSystemReserveName (string name)
		{
			return Regex.IsMatch (name, @"^(aux|prn|con|nul|com[0-9]|lpt[0-9])(\.|$)", RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Anything but letters (of any script), digits and underscores, spaces included.
		/// </summary>
		public static bool HasSpecialCharacter (string text)
		{
			return Regex.IsMatch (text, @"\W");
		}
	}
}
