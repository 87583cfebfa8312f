namespace DorreNix.Projects
{
	public enum PublishType
	{
		/// <summary>All resources and the project files.</summary>
		Whole,
		/// <summary>The resources the scenes use, and the project files.</summary>
		ReferenceResources,
		/// <summary>Only the project files (.csd, .csi).</summary>
		Small
	}

	public class PublishInfo
	{
		public PublishInfo (string publishDirectory, PublishType type)
		{
			PublishDirectory = publishDirectory;
			Type = type;
		}

		public string PublishDirectory { get; private set; }
		public PublishType Type { get; private set; }
	}
}
