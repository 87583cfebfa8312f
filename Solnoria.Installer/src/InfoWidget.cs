/*
 * Wraps one BaseDeployer as a selectable row: the constructor copies the deployer's display name,
 * version and size into the widgets. IsChecked and Toggled expose the check button's state.
 */
using System;

namespace Solnoria.Installer
{
	[System.ComponentModel.ToolboxItem(true)]
	public partial class InfoWidget : Gtk.Bin
	{
		#region Public Accessories

		private string _DisplayName = string.Empty;
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				this._DisplayName = value;
				// Each setter rebuilds the whole label from both values. For example, a name of A
				// and a version of 1 give "A  ( 1 )". Because the constructor sets DisplayName
				// before Version, the label briefly shows empty parentheses.
				this.checkbutton.Label = string.Format ("{0}  ( {1} )", _DisplayName, Version);
			}
		}

		private string _Version = string.Empty;
		public string Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				_Version = value;
				checkbutton.Label = string.Format ("{0}  ( {1} )", DisplayName, _Version);
			}
		}

		private float _Size;
		public float Size
		{
			get
			{
				return this._Size;
			}
			set
			{
				this._Size = value;
				label_size.Text = InstallerHelper.GetSizeText (_Size, true);
			}
		}

		public bool IsChecked
		{
			get
			{
				return checkbutton.Active;
			}
			set
			{
				// Setting a value different from the current one makes the check button emit
				// Toggled, so changes made in code also raise this class's Toggled event.
				checkbutton.Active = value;
			}
		}

		public BaseDeployer Deployer
		{
			get;
			private set;
		}

		#endregion

		#region Events

		public event EventHandler Toggled;

		#endregion

		public InfoWidget(BaseDeployer deployer)
		{
			this.Build ();
			// The deployer is read at once for its name, version and size, so it must be given.
			this.Deployer = deployer;
			this.DisplayName = deployer.DisplayName;
			this.Version = deployer.Version;
			this.Size = deployer.Size;
		}

		protected void CheckButtonToggledHandler (object sender, EventArgs e)
		{
			if (Toggled != null) {
				// Subscribers receive the inner check button as sender, not this InfoWidget, so
				// the sender alone does not lead back to Deployer.
				Toggled (this.checkbutton, new EventArgs ());
			}
		}
	}
}
