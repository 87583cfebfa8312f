using System;

namespace Solnoria.Launcher.Services
{
	public class UnZipEndInfoEventArgs: EventArgs
	{
		public UnZipEndInfoEventArgs (bool isSucceed, string error, string zipFilePath)
		{
			IsSucceed = isSucceed;
			Error = error;
			// ZipModel passes the archive path here, not the extraction directory.
			ZipFilePath = zipFilePath;
		}

		/// <summary>
		/// Gets the error.
		/// </summary>
		/// <value>
		/// 如果IsSucceed是False，那么Error是错误信息
		/// </value>
		public string Error { get; private set; }

		/// <summary>
		/// Gets a value indicating whether this instance is succeed.
		/// </summary>
		/// <value>
		/// True-解压成功，False-解压失败
		/// </value>
		public bool IsSucceed { get; private set; }

		public string ZipFilePath { get; private set; }
	}
}
