/*
 * Carries a clicked link's tag; LauncherModel.OnOpenWeb opens the tag's ToString() value as an
 * address.
 */
using System;
using DorreNix.Model;

namespace LorreRix.Launcher.Model
{
    public class LinkClickedEventArgs : EventArgs
    {
        public LinkClickedEventArgs(object tag)
        {
            this.Tag = tag;
        }

        public object Tag{
            get;
            private set;
        }
    }
}
