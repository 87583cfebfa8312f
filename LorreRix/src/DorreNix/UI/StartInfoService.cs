using System;
using System.IO;
using System.Linq;
using DorreNix.Basic;
using DorreNix.Core;
using DorreNix.Projects;
using Modules.Communal.MutualEditor;

namespace DorreNix.UI
{
    /// <summary>
    /// The editor's argument, as the launcher passes it: a solution (.ccs) or scene (.csd) path, or
    /// "name*path" with the folder that holds the solution name.ccs. Only one editor runs: a later
    /// start hands its argument to the running one and ends.
    /// </summary>
    public class StartInfoService
    {
        public static readonly StartInfoService Instance = new StartInfoService();

        string argument;

        static string LockFile
        {
            get { return Path.Combine(Option.UserCustomerConfigFolder, "LockTemp", "LorreRixRunningLock"); }
        }

        /// <summary>
        /// False when another editor runs: it has been sent the argument to open (or, without one,
        /// asked to come to the front), and this one must end.
        /// </summary>
        public bool PreCheckArgs(string[] args)
        {
            argument = args.FirstOrDefault();
            MutualCore.Init();
            if (File.Exists(LockFile) && SolutionLockHandler.Instance.IsFileLocked(LockFile))
            {
                MutualCore.Instance.SendMessage(argument ?? "", argument == null ? Modules.Communal.MutualEditor.Action.Active : Modules.Communal.MutualEditor.Action.Open);
                MutualCore.Instance.Dispose();
                return false;
            }
            SolutionLockHandler.Instance.TryLockFile(LockFile);
            MutualCore.Instance.MessageReceived += OnMessageReceived;
            return true;
        }

        void OnMessageReceived(string text, Modules.Communal.MutualEditor.Action action)
        {
            Services.MainWindow.Present();
            if (action == Modules.Communal.MutualEditor.Action.Open)
                Open(text);
        }

        public void OpenArgsProjSln()
        {
            if (argument != null)
                Open(argument);
        }

        /// <summary>
        /// Opens the solution that the argument names and its scene: the one named, or else the
        /// solution's first. A scene is opened with the solution that lists it, found in its folder
        /// or one above.
        /// </summary>
        public void Open(string arg)
        {
            string path = arg.Trim('"');
            int star = path.IndexOf('*');
            if (star >= 0 && Directory.Exists(path.Substring(star + 1)))
            {
                string name = path.Substring(0, star);
                path = path.Substring(star + 1);
                path = new[] { Path.Combine(path, name + ".ccs"), Path.Combine(path, name, name + ".ccs") }.FirstOrDefault(File.Exists) ?? path;
            }
            else if (star >= 0)
                path = path.Substring(star + 1);
            path = Path.GetFullPath(path);
            if (!File.Exists(path))
            {
                LogConfig.Logger.Error("Cannot open " + arg + ": no such file");
                return;
            }
            bool isSolution = Path.GetExtension(path).ToLower() == ".ccs";
            Solution solution = isSolution ? Solution.Load(path) : FindSolution(path);
            if (solution == null)
            {
                LogConfig.Logger.Error("Cannot open " + path + ": no solution lists this scene");
                return;
            }
            Solution current = Services.ProjectOperations.CurrentSelectedSolution;
            if (current != null && current.FileName == solution.FileName)
                solution = current;
            else
                Services.ProjectOperations.OpenSolution(solution);
            Project scene = isSolution ? solution.Projects.FirstOrDefault() : solution.Projects.First(p => IsFile(p, path));
            if (scene != null)
                Services.Workbench.OpenDocument(scene);
            LogConfig.Logger.Info("Opened " + path);
        }

        static Solution FindSolution(string scene)
        {
            for (var dir = new DirectoryInfo(Path.GetDirectoryName(scene)); dir != null; dir = dir.Parent)
            {
                foreach (FileInfo file in dir.GetFiles("*.ccs"))
                {
                    Solution solution = Solution.Load(file.FullName);
                    if (solution.Projects.Any(p => IsFile(p, scene)))
                        return solution;
                }
            }
            return null;
        }

        static bool IsFile(Project project, string path)
        {
            return Path.GetFullPath(project.FileName) == path;
        }
    }
}
