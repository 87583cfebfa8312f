/*
 * Parses the command line into selection flags. Only ParseStartArgs can create an instance, and it
 * returns null unless the first argument is exactly "Install".
 */
using System;
using MonoDevelop.Core;

namespace Solnoria.Installer
{
    public class StartArguments
    {
        public bool SelectAndroid { get; private set; }
        public bool SelectFramework { get; private set; }

        public static StartArguments ParseStartArgs(string[] args)
        {
            if (args==null || args.Length == 0 || !args[0].Equals("Install"))
            {
                return null;
            }

            StartArguments startArgs = new StartArguments();
            // Every argument is scanned, including "Install" itself, which matches no case.
            // Unknown arguments are ignored, so "Install -Framework" sets only SelectFramework.
            foreach (string key in args)
            {
                if (key != null && key.Length > 1)
                {
                    switch (key)
                    {
                            
                        case "-Android": 
                            startArgs.SelectAndroid = true;
                            break;
                        case "-Framework":
                            startArgs.SelectFramework = true;
                            break;
                    }
                }

            }
            return startArgs;
        }

        private StartArguments()
        {
            SelectAndroid = false;
            SelectFramework = false;
        }
    }
}
