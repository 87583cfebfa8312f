/*
 * Event data for a new-project request: a project name and directory that are fixed at
 * construction, plus optional CreateParams. The two-argument constructor leaves CreatePrms null,
 * and the parameterless one leaves all three values null; only CreatePrms can be set afterwards.
 */
using System;
using Modules.Communal.SolnoriaAdapter;
using DorreNix.Model;

namespace LorreRix.Launcher.Model
{
    public class LauncherNewProjectEventArgs : EventArgs
    {
        public LauncherNewProjectEventArgs(string projectName, string projectDir)
        {
            this.ProjectName = projectName;
            this.ProjectDir = projectDir;
        }
        public LauncherNewProjectEventArgs(string projectName, string projectDir,CreateParams createPrms)
        {
            this.ProjectName = projectName;
            this.ProjectDir = projectDir;
            this.CreatePrms = createPrms;
        }

        public LauncherNewProjectEventArgs()
        {
        }

        public string ProjectDir
        {
            get;
            private set;
        }

        public string ProjectName
        {
            get;
            private set;
        }

        public CreateParams CreatePrms 
        {
            get;
            set;
        }
    }
}
