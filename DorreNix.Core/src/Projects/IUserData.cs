namespace DorreNix.Projects
{
	/// <summary>
	/// Data a part keeps per solution for the user, stored in the solution's user data file.
	/// </summary>
	public interface IUserData
	{
	}
}
