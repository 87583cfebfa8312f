using System;
using System.ComponentModel;
using System.Linq;

namespace DorreNix.ToolKit
{
	/// <summary>
	/// Base of the property editors: it follows the PropertyChanged of every selected object and
	/// lets the editor show the new values, except while the editor itself writes them.
	/// </summary>
	public abstract class BaseEditor : IDisposable
	{
		protected PropertyItem _propertyItem;
		int lockCount;

		protected BaseEditor (PropertyItem propertyItem)
		{
			_propertyItem = propertyItem;
			if (propertyItem != null)
				foreach (INotifyPropertyChanged instance in propertyItem.InstanceList.OfType<INotifyPropertyChanged> ())
					instance.PropertyChanged += Instance_PropertyChanged;
		}

		void Instance_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (lockCount == 0)
				OnPropertyChanged (sender, e);
		}

		/// <summary>
		/// Shows the objects' current value in the editor's widget.
		/// </summary>
		protected abstract void SetControl ();

		protected virtual void OnPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == _propertyItem.PropertyData.Name)
				SetControl ();
		}

		internal void Refresh ()
		{
			SetControl ();
		}

		/// <summary>
		/// With isLock, changes of the objects do not reach OnPropertyChanged until the result is
		/// disposed: the editor is writing them and shows the value already.
		/// </summary>
		protected IDisposable GetLock (bool isLock)
		{
			return new Lock (isLock ? this : null);
		}

		/// <summary>
		/// True when the selected objects of type T do not all equal the first one.
		/// </summary>
		protected bool IsWhipNode<T> (Func<T, T, bool> isEqual)
		{
			var items = _propertyItem.InstanceList.OfType<T> ().ToList ();
			return items.Skip (1).Any (item => !isEqual (items [0], item));
		}

		/// <summary>
		/// Stops following the objects.
		/// </summary>
		public void Dispose ()
		{
			if (_propertyItem != null)
				foreach (INotifyPropertyChanged instance in _propertyItem.InstanceList.OfType<INotifyPropertyChanged> ())
					instance.PropertyChanged -= Instance_PropertyChanged;
		}

		sealed class Lock : IDisposable
		{
			BaseEditor editor;

			public Lock (BaseEditor editor)
			{
				this.editor = editor;
				if (editor != null)
					editor.lockCount++;
			}

			public void Dispose ()
			{
				if (editor != null)
					editor.lockCount--;
				editor = null;
			}
		}
	}
}
