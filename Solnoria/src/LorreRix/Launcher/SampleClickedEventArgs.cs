/*
 * Event data carrying the Demo model of the sample that was clicked.
 */
using System;
using Solnoria.Launcher.Model;
namespace LorreRix.Launcher
{
	public class SampleClickedEventArgs : EventArgs
	{
		public SampleClickedEventArgs (Demo model)
		{
			SampleModel = model;
		}

		public Demo SampleModel { get; private set; }
	}
}
