/*
 * Event type with a single bool payload, built on CompositePresentationEvent for publish and
 * subscribe.
 */
using DorreNix.Lib.Prism;

namespace Modules.Animation.Event
{
    public class AddFrameEvent : CompositePresentationEvent<bool> { }
}
