/*
 * The publish command: ReadArguments fills in the solution path, output directory, publish type
 * and serializer id. Run then checks each of these in turn, opens the solution with a console
 * progress monitor, sets its serializer and publishes. Each failure prints a message and yields 1,
 * and success yields 0. OnRun turns any uncaught exception into 1.
 */
using System;
using DorreNix.Core;
using DorreNix.Projects;
using Mono.Addins;
using MonoDevelop.Core;
using System.IO;

namespace Solnoria.Tool
{
	[CommandExtension("publish","Publish a project to destination dir",true)]
	public class PublishCmd:BaseCommand
	{
		/// <summary>
		/// Used when no -w, -r, -a or -s is given; among several, the last one wins.
		/// </summary>
		PublishType publishType = PublishType.ReferenceResources;
		const string format = "publish [options] <-f --file> <css file path> <-o --out> <out dir>";
		string _publishDir;
		string _solutionFile;
		string _serializerId;
		IGameFileSerializer _serializer;

		public override string Name {
			get {
				return "publish";
			}
		}

		public override string Description {
			get {
				return "Publish a project to destination dir";
			}
		}

		public override string Format {
			get {
				return format;
			}
		}


		protected override void OnPrintHelp ()
		{
			PrintHelp ();
		}

		protected override int OnRun (string[] args)
		{
			try{
				return Run (args);
			}
			catch(Exception){
				Console.WriteLine("Failed to publish");
				return 1;
			}
		}

		void PrintHelp()
		{
			Console.WriteLine ("");
			Console.WriteLine (format);
			Console.WriteLine ("");

			WriteCommandHeader ("-w --whole",25,2);
			WriteCommandBody ("Publish all resources.",50,25);

			WriteCommandHeader ("-r --reference",25,2);
			WriteCommandBody ("Publish reference resources.",50,25);

			WriteCommandHeader ("-s --small",25,2);
			WriteCommandBody ("Only publish project files(.csd、.csi).",50,25);

			WriteCommandHeader ("-f --file",25,2);
			WriteCommandBody ("The solution file(.ccs)path(absolute).",50,25);

			WriteCommandHeader ("-o --out",25,2);
			WriteCommandBody ("Publish path (absolute/relative).", 50, 25); 

			WriteCommandHeader ("-d --dataformat <serializer>",25,2);
			WriteCommandBody ("Publish data format,Default:csb File(Binary).",50,25);
			int index = 1;
			// Each serializer prints as a numbered id line, then its label and any extra
			// description indented to column 28 so it nests under the id.
			foreach (IGameFileSerializer serializer in Services.ProjectsService.SerializeManager.GetSerializerList()) {
				WriteCommandBody (index + ". " + serializer.ID + ":", 50, 25);
				index++;
				string desc = serializer.Label + ".";
				BaseSolnoriaFileSerializer solnoriaSerializer = serializer as BaseSolnoriaFileSerializer;
				if (null != solnoriaSerializer) {
					desc = desc + " " + solnoriaSerializer.Description;
				}
				WriteCommandBody (desc, 50, 28);
			}
		}

		int Run(string[] args)
		{
			if (ReadArguments (args) == 1) {
				Console.WriteLine ("The provided command was badly formatted!");
				PrintHelp ();
				return 1;
			}

			// The extension check is case-sensitive, so "game.CCS" is refused.
			if (!File.Exists (_solutionFile) || Path.GetExtension(_solutionFile) != ".ccs") {
				Console.WriteLine ("The solution file(.ccs) does not exist");
				return 1;
			}

			try {
				// A relative output path is resolved against the solution's folder: "out" with
				// "/work/game/a.ccs" gives "/work/game/out"; a rooted path is used unchanged.
				_publishDir = PathToAbsolute(_publishDir,GetBaseDirectory(_solutionFile));
				Directory.CreateDirectory (_publishDir);
			} catch {
				Console.WriteLine ("Cannot publish to '{0}';, please set the publish directory again.",_publishDir);
				return 1;
			}

			// An omitted -d picks the default serializer; an id matching none yields null.
			_serializer = GetSerializerById (_serializerId);
			if (_serializer == null) {
				Console.WriteLine ("Unknown data format '{0}', please set the data format again.",_serializerId);
				return 1;
			}

			IProgressMonitor monitor = Services.ProgressMonitors.GetConsoleProgressMonitor(false, false);
			if (monitor == null)
			{
				Console.WriteLine ("monitor is null，Failed to initialize");
				return 1;
			}

			if (!OpenSolution (monitor))
				return 1;
			
			if (!PublishSolution (monitor))
				return 1;

			return 0;
		}

		int ReadArguments(string[] args)
		{
			bool hasFile = false;
			bool hasOut = false;
			bool hasDataFormat = false;
			for (int i = 0; i < args.Length; i++) {
				string arg = args[i];
				switch (arg.ToLower ()) {
				// The command key arrives as args[0] and is skipped here.
				case "publish":
					break;
				case "-w":
				case "--whole":
					publishType = PublishType.Whole;
					break;
				case "-r":
				case "--reference":
					publishType = PublishType.ReferenceResources;
					break;
				case "-a":
				case "--all":
					WriteCommandHeader ("-a --all  (Obsoleted. Please use -r --reference instead)",25,2);
					Console.WriteLine ();
					publishType = PublishType.ReferenceResources;
					break;
				case "-s":
				case "--small":
					publishType = PublishType.Small;
					break;
				case "--dataformat":
				case "-d":
					hasDataFormat = true;
					// The next token is taken whatever it is, so "-d -f a.ccs" makes "-f" the id
					// and then rejects "a.ccs" as unknown.
					if(i + 1 < args.Length) _serializerId = args[++i];
					break;
				case "--file":
				case "-f":
					// A trailing -f or -o with no value leaves its flag false, so the check after
					// the loop fails.
					if (i + 1 < args.Length) {
						_solutionFile = args [++i];
						hasFile = true;
					}
					break;
				case "--out":
				case "-o":
					if(i + 1 < args.Length) {
						_publishDir = args[++i];
						hasOut = true;
					}
					break;
				// Any unrecognised token stops parsing at once with 1.
				default:
					Console.WriteLine ("Unknown argument '" + arg + "'");
					return 1;
				}
			}
			// Both -f and -o are required; -d counts only if it received a non-empty value.
			if (!hasFile || !hasOut || (hasDataFormat && string.IsNullOrEmpty(_serializerId))) 
			{
				return 1;
			}
			return 0;
		}


		bool OpenSolution(IProgressMonitor monitor)
		{
			Solution solution = Services.ProjectOperations.OpenSolution (monitor, _solutionFile);
			// Success is read from the monitor's operation rather than from the returned solution.
			if (!monitor.AsyncOperation.Success) {
				Console.WriteLine ("Failed to open solution!");
				return false;
			}

			solution.Config.CustomSerializer = _serializer.ID;
			return true;
		}

		IGameFileSerializer GetSerializerById(string id)
		{
			if (string.IsNullOrEmpty (id))
				return Services.ProjectsService.SerializeManager.DefaultSerializer;

			foreach (IGameFileSerializer serializer in Services.ProjectsService.SerializeManager.GetSerializerList()) {
				// Ids match case-insensitively.
				if (serializer.ID.ToLower ().Equals (id.ToLower())) 
					return serializer;
			}
			return null;
		}



		bool PublishSolution(IProgressMonitor monitor)
		{
			PublishInfo info = new PublishInfo (_publishDir, publishType);
			Services.ProjectOperations.Publish (monitor, info);

			if (!monitor.AsyncOperation.Success) {
				Console.WriteLine("Failed to publish!");
				return false;
			}
			else
			{
				Console.WriteLine("Publish success!");
				return true;
			}
		}

		string GetBaseDirectory(string path)
		{
			return Path.GetDirectoryName (path);
		}

		string PathToAbsolute(string path,string baseDirectory)
		{
			string returnPath = path;
			if (Path.IsPathRooted (path)) {
				returnPath = path;
			} 
			else
			{
				returnPath = ((FilePath)path).ToAbsolute (baseDirectory);
			}
			return returnPath;
		}
	}

}
