/*
 * Holds the solution open in the editor and the registry of publish serializers, from which
 * publishing picks one by ID.
 */
using System.Collections.Generic;
using System.Linq;
using DorreNix.Projects;

namespace DorreNix.Core
{
	public static partial class Services
	{
		public static partial class ProjectsService
		{
			public static readonly SerializeManager SerializeManager = new SerializeManager ();

			public static Solution CurrentSolution { get; set; }
		}
	}

	public class SerializeManager
	{
		/// <summary>
		/// Order matters, because the first entry is the default.
		/// </summary>
		readonly List<IGameFileSerializer> serializers = new List<IGameFileSerializer> { new CsbFileSerializer (), new JsonFileSerializer () };

		public IGameFileSerializer DefaultSerializer {
			get { return serializers [0]; }
		}

		public IList<IGameFileSerializer> GetSerializerList ()
		{
			// This is the list itself, not a copy.
			return serializers;
		}

		/// <summary>
		/// The serializer with this id (case-insensitive), or the default one.
		/// </summary>
		public IGameFileSerializer GetSerializer (string id)
		{
			// The match ignores case, so "JSON" finds the json serializer, and null or an unknown
			// id gives CSB.
			return serializers.FirstOrDefault (s => string.Equals (s.ID, id, System.StringComparison.OrdinalIgnoreCase)) ?? DefaultSerializer;
		}
	}
}
