using System;

namespace Solnoria.Launcher.Services
{
	public class HttpDownLoadEndInfoEventArgs: EventArgs
	{
		/// <summary>
		/// Values are fixed at construction. Error holds the message only when IsSucceed is false.
		/// DownloadPath is set either way.
		/// </summary>
		public HttpDownLoadEndInfoEventArgs (bool isSucceed, string error, string path)
		{
			IsSucceed = isSucceed;
			Error = error;
			DownloadPath = path;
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
		/// True-下载成功，False-下载失败
		/// </value>
		public bool IsSucceed { get; private set; }

		/// <summary>
		/// Gets the download path.
		/// </summary>
		/// <value>
		/// The download target path.
		/// </value>
		public string DownloadPath { get; private set; }
	}
}
