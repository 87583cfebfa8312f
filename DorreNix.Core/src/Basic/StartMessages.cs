namespace DorreNix.Basic.Communal
{
	/// <summary>
	/// Texts one program sends another through MutualCore.
	/// </summary>
	public static class StartMessages
	{
		public const string BeginLorreRixSuite = "BeginLorreRixSuite";
	}
}
