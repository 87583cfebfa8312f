/*
 * Builds one row: a check button with a name and version on the left, and a size label packed at
 * the end of the row. The check button's Toggled event is connected to CheckButtonToggledHandler
 * from InfoWidget.cs as the last step of Build.
 */
namespace Solnoria.Installer
{
	public partial class InfoWidget
	{
		private global::Gtk.HBox hbox_main;
		private global::Gtk.CheckButton checkbutton;
		private global::Gtk.Label label_size;

		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.Name = "Solnoria.Installer.InfoWidget";

			this.hbox_main = new global::Gtk.HBox ();
			this.hbox_main.Name = "hbox_main";
			this.hbox_main.Spacing = 6;

			this.checkbutton = new global::Gtk.CheckButton ();
			this.checkbutton.CanFocus = true;
			this.checkbutton.Name = "checkbutton";
			this.checkbutton.Label = global::Mono.Unix.Catalog.GetString ("Solnoria Framework  ( 3.6 )");
			this.checkbutton.DrawIndicator = true;
			this.checkbutton.UseUnderline = true;
			this.hbox_main.Add (this.checkbutton);
			global::Gtk.Box.BoxChild checkChild = ((global::Gtk.Box.BoxChild)(this.hbox_main [this.checkbutton]));
			checkChild.Position = 0;
			// Only Expand is turned off, so the check button keeps the default Fill.
			checkChild.Expand = false;

			this.label_size = new global::Gtk.Label ();
			this.label_size.Name = "label_size";
			this.label_size.LabelProp = global::Mono.Unix.Catalog.GetString ("154M");
			this.hbox_main.Add (this.label_size);
			global::Gtk.Box.BoxChild sizeChild = ((global::Gtk.Box.BoxChild)(this.hbox_main [this.label_size]));
			sizeChild.PackType = global::Gtk.PackType.End;
			sizeChild.Position = 1;
			sizeChild.Expand = false;
			sizeChild.Fill = false;
			this.Add (this.hbox_main);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The children were made visible by ShowAll, but the row itself stays hidden until its
			// owner shows it.
			this.Hide ();
			this.checkbutton.Toggled += new global::System.EventHandler (this.CheckButtonToggledHandler);
		}
	}
}
