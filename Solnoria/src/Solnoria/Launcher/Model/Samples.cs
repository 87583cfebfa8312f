/*
 * Holds the list of demos, which starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace Solnoria.Launcher.Model
{
    public class Samples
    {
        public Samples()
        {
            Demos = new List<Demo>();
        }

        public List<Demo> Demos { get; set; }
    }
}
