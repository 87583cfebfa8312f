using System;
using Gtk;

// The smallest forms of classes that later issues write, so that the window and its six tabs
// build and show now. Each says which issue completes it.
namespace LorreRix.Launcher
{
	/// <summary>
	/// The Projects page; issue "Launcher Projects tab" writes it. Until then it is empty.
	/// </summary>
	public class ProjectWidget : EventBox
	{
	}
}
