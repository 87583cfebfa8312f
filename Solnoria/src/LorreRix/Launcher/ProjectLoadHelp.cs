/*
 * Opens a recent project through one shared helper. OpenProject checks that the project's
 * LocalPath file exists. If it does, the editor starts with only that path; if not, the user is
 * asked, and after OK the entry is removed from the recent-files service. The check returns false
 * at once, before the user answers.
 */
using System.IO;
using static DorreNix.Core.Services;
using DorreNix.Core;
using LorreRix.Launcher.Model;
using MainWindow = Solnoria.MainWindow;

namespace LorreRix.Launcher
{
    public class ProjectLoadHelp
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static ProjectLoadHelp instance = null;
        private ProjectLoadHelp()
        {
            
        }

        public static ProjectLoadHelp Instance 
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProjectLoadHelp();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns exactly what CheckProjectExistsToRemove returns.
        /// </summary>
        public bool CheckProject(ProjectItemModel projectItem)
        {      
            if (CheckProjectExistsToRemove(projectItem))
            {
                return true;
            }
            return false;
        }

        public bool CheckProjectExistsToRemove(ProjectItemModel projectItem)
        {
            if (!File.Exists(projectItem.LocalPath))
            {
                AskToRemoveRecord(MainWindow.language.ProjectIsInvalid,projectItem);
                return false;
            }
            return true;
        }

        private void AskToRemoveRecord(string info,ProjectItemModel projectItem)
        {
            MessageWindow message = new MessageWindow(MainWindow.LauncherMainWindow, info, true);
            message.OKClick += (sender, e) =>
            {
                RecentFileService.RemoveItem(projectItem);
            };
        }

        public void OpenProject(ProjectItemModel projectItem)
        {
            if (!CheckProject(projectItem))
            {
                            return;
            }       
            // No project name is passed, so the editor receives the quoted path alone.
            LauncherModel.StartProcedure(projectItem.LocalPath);
        }
    }
}
