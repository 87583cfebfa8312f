using System;
using System.Collections.Generic;
using System.IO;
using DorreNix.Basic;
using DorreNix.Core;
using DorreNix.Projects;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Modules.Communal.StartAutoRecover
{
	/// <summary>
	/// The user data of the current solution: what the parts keep per solution, stored as JSON in
	/// the file beside the solution file with the extension ".userdata".
	/// </summary>
	public class UserData
	{
		public IDictionary<string, IUserData> Properties { get; } = new Dictionary<string, IUserData> ();
	}

	public class StartRecoverService
	{
		public static readonly StartRecoverService Instance = new StartRecoverService ();

		/// <summary>
		/// Each stored value names its type; only types that are user data are read back.
		/// </summary>
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
			TypeNameHandling = TypeNameHandling.Auto,
			SerializationBinder = new UserDataBinder (),
			Formatting = Formatting.Indented
		};

		/// <summary>
		/// Without a solution the data is kept in memory only.
		/// </summary>
		public UserData UserData { get; private set; } = new UserData ();

		/// <summary>
		/// From now on, the user data follows the selected solution.
		/// </summary>
		public void InitializeEvent ()
		{
			Services.ProjectOperations.CurrentSelectedSolutionChanged += (s, e) => UserData = Load (e.Solution);
		}

		public void SaveUserData ()
		{
			Solution solution = Services.ProjectOperations.CurrentSelectedSolution;
			if (solution != null)
				File.WriteAllText (GetFile (solution), JsonConvert.SerializeObject (UserData.Properties, settings));
		}

		static string GetFile (Solution solution)
		{
			return Path.ChangeExtension (solution.FileName, ".userdata");
		}

		static UserData Load (Solution solution)
		{
			var data = new UserData ();
			if (solution == null || !File.Exists (GetFile (solution)))
				return data;
			try {
				var stored = JsonConvert.DeserializeObject<Dictionary<string, IUserData>> (File.ReadAllText (GetFile (solution)), settings);
				foreach (var item in stored)
					data.Properties.Add (item);
			} catch (Exception ex) when (ex is JsonException || ex is IOException) {
				LogConfig.Logger.Error ("Cannot read the user data of " + solution.FileName, ex);
			}
			return data;
		}

		class UserDataBinder : DefaultSerializationBinder
		{
			public override Type BindToType (string assemblyName, string typeName)
			{
				Type type = base.BindToType (assemblyName, typeName);
				if (!typeof (IUserData).IsAssignableFrom (type))
					throw new JsonSerializationException (typeName + " is not user data");
				return type;
			}
		}
	}
}
