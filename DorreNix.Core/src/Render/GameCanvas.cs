// Stand-in for the engine's scene renderer, which cannot be had here: a plain area that names the
// active scene, framed in red while animation is being recorded.
using DorreNix.Core;

namespace Modules.Communal.Render
{
	public class GameCanvas : Gtk.DrawingArea, IGameCanvas
	{
		bool isRecordAnimation;

		public GameCanvas ()
		{
			ModifyBg (Gtk.StateType.Normal, new Gdk.Color (0x3c, 0x3c, 0x3c));
			Services.Workbench.ActiveDocumentChanged += (s, e) => QueueDraw ();
		}

		public bool IsRecordAnimation {
			get { return isRecordAnimation; }
			set {
				isRecordAnimation = value;
				QueueDraw ();
			}
		}

		protected override bool OnExposeEvent (Gdk.EventExpose evnt)
		{
			base.OnExposeEvent (evnt);
			var document = Services.Workbench.ActiveDocument;
			using (Cairo.Context cr = Gdk.CairoHelper.Create (GdkWindow)) {
				if (document != null) {
					cr.SetSourceRGB (0.85, 0.85, 0.85);
					cr.SetFontSize (16);
					cr.MoveTo (20, 30);
					cr.ShowText (document.Project.Name);
				}
				if (isRecordAnimation) {
					cr.SetSourceRGB (0.9, 0.1, 0.1);
					cr.LineWidth = 4;
					cr.Rectangle (2, 2, Allocation.Width - 4, Allocation.Height - 4);
					cr.Stroke ();
				}
			}
			return true;
		}
	}
}
