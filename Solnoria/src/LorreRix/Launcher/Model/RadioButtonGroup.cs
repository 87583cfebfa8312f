/*
 * Builds a horizontal row of clickable items, one per string in the list, each an event box
 * holding an icon and a text label, and keeps one of them marked as selected. Both a click and
 * SetActiveIndex go through RefreshSelectedItem, which swaps the icons on the old and new items
 * and updates selectedIndex before ActiveChangeEvent is raised. SetSensitive enables or disables
 * the whole row and changes only the selected item's icon. Every icon is found by position: the
 * first child of the HBox inside each event box.
 */
using System;
using System.Collections.Generic;
using Gtk;
using Gdk;
using Solnoria.Launcher;
using LorreRix.Launcher;

namespace LorreRix.Launcher.Model
{
	public class RadioButtonGroup : HBox
	{
		/// <summary>
		/// Starts at 0, so the first item counts as selected before any call, even though it is
		/// built with the unselected icon.
		/// </summary>
		public int selectedIndex;
		public RadioButtonGroup (List<string> tabList)
		{
			Spacing = 15;
			for(int i=0;i<tabList.Count;i++){
				RadioButtonBox eventbox = new RadioButtonBox ();
				// Stores the item's position so the handlers can report it without searching
				// Children.
				eventbox.SelectedIndex = i;
				eventbox.ButtonPressEvent += new Gtk.ButtonPressEventHandler (eventbox_ButtonPressEvent);        
				HBox hbox = new HBox ();
				hbox.Spacing =6;            
				ImageBin image = new ImageBin ();
				image.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.radiobutton1.png"));
				hbox.Add (image);
				Box.BoxChild imageChild=(Box.BoxChild)hbox[image];
				imageChild.Position = 0;
				imageChild.Expand = false; imageChild.Fill = false;            
				Label label = new Label ();
				label.Text = tabList [i];
				hbox.Add (label);
				Box.BoxChild labelChild=(Box.BoxChild)hbox[label];
				labelChild.Position = 1;
				labelChild.Expand = false; labelChild.Fill = false;            
				eventbox.Add (hbox);
				PackStart (eventbox, false, false, 0); 
				Box.BoxChild eventboxChild=(Box.BoxChild)(this[eventbox]);
				// Setting Position to i keeps the child order equal to the tabList order, which
				// the Children[index] lookups depend on.
				eventboxChild.Position = i;
			}

			ShowAll ();
		}

        public event EventHandler<SelectedChangeEventArgs> ActiveChangeEvent;

		public void SetActiveIndex (int index)
		{
			// An index at or past the child count is ignored and raises no event. Unlike a click,
			// choosing the item that is already selected still raises the event, with a null
			// sender.
			if (Children.Length > index) {
				RadioButtonBox newTabEventbox = Children [index] as RadioButtonBox;
				RefreshSelectedItem (newTabEventbox);
				if (ActiveChangeEvent != null) {
					ActiveChangeEvent.Invoke (null, new SelectedChangeEventArgs (index));
				}
		    }
		}

		public void SetSensitive(bool isSensitive){
			// Returns early when nothing changes, so the selected icon is not set again.
			if (Sensitive == isSensitive) {
				return;
			}

			Sensitive = isSensitive;

			//update image icon when selected item is disable
			RadioButtonBox newTabEventbox =Children [selectedIndex] as RadioButtonBox;
			ImageBin imagebin = ((newTabEventbox.Children [0] as HBox).Children [0] as ImageBin);
			if (isSensitive) {
				imagebin.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.radiobutton2.png"));	
			} else {
				imagebin.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.radiobutton3.png"));
			}
			newTabEventbox.ShowAll ();
		}

		void eventbox_ButtonPressEvent (object o, Gtk.ButtonPressEventArgs args)
		{
			RadioButtonBox newTabEventbox = o as RadioButtonBox;
			// A click on the item that is already selected does nothing, and no event fires.
			if (selectedIndex == newTabEventbox.SelectedIndex)
				return;
			RefreshSelectedItem (newTabEventbox);
            if (ActiveChangeEvent != null)
            {
                ActiveChangeEvent.Invoke(o, new SelectedChangeEventArgs(newTabEventbox.SelectedIndex));
            }
		}
		private void RefreshSelectedItem (RadioButtonBox newTabEventbox)
		{
			// refresh the old selected item
			RadioButtonBox oldTabEventbox = Children [selectedIndex] as RadioButtonBox;
			ImageBin imagebinOld = ((oldTabEventbox.Children [0] as HBox).Children [0] as ImageBin);
			imagebinOld.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.radiobutton1.png"));
			oldTabEventbox.ShowAll ();

			//update the select item
			selectedIndex =  newTabEventbox.SelectedIndex;

			//refresh the new selected item
			ImageBin imagebin = ((newTabEventbox.Children [0] as HBox).Children [0] as ImageBin);
			imagebin.SetImageView (Gtk.ImageIcon.GetIcon ("Solnoria.Launcher.Image.radiobutton2.png"));
			imagebin.ShowAll ();
		}

	}

	public class RadioButtonBox : EventBox
	{
		public RadioButtonBox ()
			:base()
		{
		}

		public int SelectedIndex { get; set; }
	}

	public class RadioButtonGroupArgs : EventArgs
	{
		public RadioButtonGroupArgs (int i)
		{
			SelectedIndex = i;
		}

		public int SelectedIndex { get; set; }
	}
}
