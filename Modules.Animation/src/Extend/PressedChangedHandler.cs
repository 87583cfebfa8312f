
/*
 * Declares a callback type that receives a pressed state as a boolean.
 */
namespace Modules.Animation.Extend
{
    public delegate void PressedChangedHandler(bool pressed);
}
