/*
 * Carries no data; raising it only signals a linear easing switch.
 */
using System;

namespace Modules.Animation
{
    public class EasingLinerSwichArgs : EventArgs
    {
        public EasingLinerSwichArgs()
        {
        }
    }
}
