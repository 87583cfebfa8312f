using System.ComponentModel;

namespace DorreNix.Model.ViewModel
{
	/// <summary>
	/// An object of a scene that the editor shows and selects.
	/// </summary>
	public partial class VisualObject : INotifyPropertyChanged
	{
		string name;

		public event PropertyChangedEventHandler PropertyChanged;

		[DisplayName ("Display_Name"), ReadOnly (true)]
		public string Name {
			get { return name; }
			set {
				if (name == value)
					return;
				name = value;
				RaisePropertyChanged ("Name");
			}
		}

		protected void RaisePropertyChanged (string propertyName)
		{
			if (IsRaisePropertyChanged)
				PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (propertyName));
		}
	}
}
