/*
 * Shows one plugin that has already been downloaded as a fixed-size row with an icon, name, size
 * and date labels, and an install button. The constructor runs Build to create the widget tree,
 * stores the Plugin, then calls InitWidget to fill that tree from the model. Build must run first,
 * and the model must be set before InitWidget reads it. InitWidget also writes back into the
 * model: it sets PluginFraction to 100 and, if PluginSize is missing, derives it from the file on
 * disk. Releasing the install button hands control to the model's Run method.
 */
using System;

using Gdk;
using Gtk;
using System.IO;
using Solnoria.Launcher.Model;
using LorreRix.Launcher.Model;
using DorreNix.Basic;

namespace Solnoria.Launcher
{
	[System.ComponentModel.ToolboxItem(true)]
	public class DownloadedItemWidget : Gtk.Bin
	{
		/// <summary>
		/// Created in InitWidget rather than Build and placed into alignment_button, so it stays
		/// null until InitWidget has run.
		/// </summary>
		LorreRix.Launcher.Model.LauncherButton installButton;
		
		/// <summary>
		/// The plugin this row shows. GetModel returns this same instance, and InitWidget changes
		/// its size and fraction fields, so the caller sees those changes.
		/// </summary>
		Plugin m_Model;

		private global::Gtk.EventBox eventbox1;
		private global::Gtk.HBox hbox2;
		private global::Gtk.Alignment alignment_image;
		private global::Gtk.Image image2;
		private global::Gtk.Alignment alignment_info;
		private global::Gtk.VBox vbox3;
		private global::Gtk.HBox hbox3;
		private global::Gtk.Label label_name;
		private global::Gtk.Label label_size;
		private global::Gtk.Label label_time;
		private global::Gtk.Alignment alignment_button;
		
		public DownloadedItemWidget(Plugin model) {
			this.Build ();
			
			m_Model = model;
			InitWidget ();
			// Build ends by hiding the widget, so this call makes the filled-in row visible,
			// including the button added after Build.
			this.ShowAll ();
		}
		
		void InitWidget() {
			// The icon is read from ImagePath only when that path is set and the file exists.
			// Otherwise, or if loading or scaling throws, the embedded default image is used, so
			// the row always has a picture.
			if (!string.IsNullOrEmpty(m_Model.ImagePath) && System.IO.File.Exists(m_Model.ImagePath)) {
				try {
					Gdk.Pixbuf pixbuf=PixbufHelper.Load(m_Model.ImagePath);
					this.image2.Pixbuf=pixbuf.ScaleSimple(64,64,Gdk.InterpType.Bilinear);
				} catch (Exception e) {
					this.image2.Pixbuf =Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.plugindefault.png");
				}
			}
			else {
				this.image2.Pixbuf =Gdk.Pixbuf.LoadFromResource("Solnoria.Launcher.Image.plugindefault.png");
			}
			
			this.alignment_info.TopPadding = 7;
			this.alignment_button.TopPadding = 7;
			
			installButton = new LauncherButton();
			installButton.SetNormalBack("Solnoria.Launcher.Image.newsNormal.png");
			installButton.SetMoveBack("Solnoria.Launcher.Image.newsPress.png");
			installButton.SetPressBack("Solnoria.Launcher.Image.newsPress.png");
			installButton.SetLableNormalColor(LauncherConsts.MainLeftColor);
			installButton.SetSize(64, 22);
			installButton.ButtonReleaseEvent += this.installButton_ButtonReleaseEvent;
			installButton.SetLabelText(global::Solnoria.MainWindow.language.Install);
			installButton.SetLabelAlign(0.5f, 0.5f);
			this.alignment_button.Add(installButton);
			
			this.label_name.ModifyFg(StateType.Normal, LauncherConsts.ContentLabelColor1);
			Gtk.SetWidgetProperty.SetFontSize (this.label_name, 14);
			this.label_name.Ellipsize = Pango.EllipsizeMode.End;
			this.label_size.ModifyFg(StateType.Normal, LauncherConsts.NewsInfoColor);
			Gtk.SetWidgetProperty.SetFontSize (this.label_size, 12);
			this.label_time.ModifyFg(StateType.Normal, LauncherConsts.NewsInfoColor);
			Gtk.SetWidgetProperty.SetFontSize (this.label_time, 12);
			
			// When the plugin file is absent, this block is skipped and the name, size and time
			// labels keep the placeholder texts set in Build.
			if (System.IO.File.Exists(m_Model.PluginPath)) {
				System.IO.FileInfo fileInfo = new FileInfo(m_Model.PluginPath);
				// A positive size already on the model is kept. Only zero or negative sizes are
				// recomputed from the file length in bytes, e.g. 3,670,016 bytes / 1024 / 1024 =
				// 3.5 MB.
				if (m_Model.PluginSize <= 0) {
					m_Model.PluginSize = fileInfo.Length / 1024f / 1024f;
				}
				// A plugin file on disk counts as fully downloaded, so the fraction is forced to
				// 100 percent.
				m_Model.PluginFraction = 100f;
				label_name.LabelProp = m_Model.PluginName;
				this.label_time.Text = fileInfo.LastWriteTime.ToShortDateString();
				// The size is rounded to two decimals and printed without padding zeros, so 3.5
				// shows as "3.5MB" and 5.0 as "5MB".
				this.label_size.Text = Math.Round(m_Model.PluginSize, 2).ToString()+"MB";
			}
			
		}
		
		void installButton_ButtonReleaseEvent (object o, ButtonReleaseEventArgs args)
		{
			m_Model.Run ();
		}
		
		
		/// <summary>
		/// Returns the live model object, including the size and fraction that InitWidget filled
		/// in.
		/// </summary>
		public Solnoria.Launcher.Model.Plugin GetModel()
		{
			return m_Model;
		}

		/// <summary>
		/// Builds an event box holding a horizontal box with three cells: the 64x64 icon, an info
		/// column with 60 pixels of right padding (name and size on one row, date below), and an
		/// empty button alignment that InitWidget fills.
		/// </summary>
		protected virtual void Build ()
		{
			global::Stetic.Gui.Initialize (this);
			global::Stetic.BinContainer.Attach (this);
			this.WidthRequest = 480;
			this.HeightRequest = 64;
			this.Name = "Solnoria.Launcher.DownloadedItemWidget";
			this.eventbox1 = new global::Gtk.EventBox ();
			this.eventbox1.Name = "eventbox1";
			this.hbox2 = new global::Gtk.HBox ();
			this.hbox2.Name = "hbox2";
			this.hbox2.Spacing = 6;
			this.alignment_image = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_image.Name = "alignment_image";
			this.image2 = new global::Gtk.Image ();
			this.image2.WidthRequest = 64;
			this.image2.HeightRequest = 64;
			this.image2.Name = "image2";
			this.alignment_image.Add (this.image2);
			this.hbox2.Add (this.alignment_image);
			// Turning off Expand and Fill keeps the icon cell at its requested size instead of
			// taking a share of spare width.
			global::Gtk.Box.BoxChild imageChild = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment_image]));
			imageChild.Position = 0;
			imageChild.Expand = false;
			imageChild.Fill = false;
			this.alignment_info = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_info.Name = "alignment_info";
			this.alignment_info.RightPadding = ((uint)(60));
			this.vbox3 = new global::Gtk.VBox ();
			this.vbox3.Name = "vbox3";
			this.vbox3.Spacing = 16;
			this.hbox3 = new global::Gtk.HBox ();
			this.hbox3.Name = "hbox3";
			this.hbox3.Spacing = 6;
			this.label_name = new global::Gtk.Label ();
			this.label_name.WidthRequest = 150;
			this.label_name.Name = "label_name";
			this.label_name.Xalign = 0F;
			this.label_name.LabelProp = global::Mono.Unix.Catalog.GetString ("label5");
			this.hbox3.Add (this.label_name);
			global::Gtk.Box.BoxChild nameChild = ((global::Gtk.Box.BoxChild)(this.hbox3 [this.label_name]));
			nameChild.Position = 0;
			nameChild.Expand = false;
			nameChild.Fill = false;
			this.label_size = new global::Gtk.Label ();
			this.label_size.WidthRequest = 80;
			this.label_size.Name = "label_size";
			this.label_size.Xalign = 1F;
			this.label_size.LabelProp = global::Mono.Unix.Catalog.GetString ("label6");
			this.hbox3.Add (this.label_size);
			global::Gtk.Box.BoxChild sizeChild = ((global::Gtk.Box.BoxChild)(this.hbox3 [this.label_size]));
			sizeChild.Position = 1;
			sizeChild.Expand = false;
			sizeChild.Fill = false;
			this.vbox3.Add (this.hbox3);
			global::Gtk.Box.BoxChild rowChild = ((global::Gtk.Box.BoxChild)(this.vbox3 [this.hbox3]));
			rowChild.Position = 0;
			rowChild.Expand = false;
			rowChild.Fill = false;
			this.label_time = new global::Gtk.Label ();
			this.label_time.Name = "label_time";
			this.label_time.Xalign = 0F;
			this.label_time.LabelProp = global::Mono.Unix.Catalog.GetString ("label7");
			this.vbox3.Add (this.label_time);
			global::Gtk.Box.BoxChild timeChild = ((global::Gtk.Box.BoxChild)(this.vbox3 [this.label_time]));
			timeChild.Position = 1;
			timeChild.Expand = false;
			timeChild.Fill = false;
			this.alignment_info.Add (this.vbox3);
			this.hbox2.Add (this.alignment_info);
			global::Gtk.Box.BoxChild infoChild = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment_info]));
			infoChild.Position = 1;
			infoChild.Expand = false;
			infoChild.Fill = false;
			this.alignment_button = new global::Gtk.Alignment (0.5F, 0.5F, 1F, 1F);
			this.alignment_button.Name = "alignment_button";
			this.hbox2.Add (this.alignment_button);
			// Only the button cell keeps the default Box packing, which expands and fills, so this
			// cell takes any leftover horizontal space.
			global::Gtk.Box.BoxChild buttonChild = ((global::Gtk.Box.BoxChild)(this.hbox2 [this.alignment_button]));
			buttonChild.Position = 2;
			this.eventbox1.Add (this.hbox2);
			this.Add (this.eventbox1);
			if ((this.Child != null)) {
				this.Child.ShowAll ();
			}
			// The widget is left hidden here; the constructor shows the whole tree once InitWidget
			// has finished.
			this.Hide ();
		}
	}
}
