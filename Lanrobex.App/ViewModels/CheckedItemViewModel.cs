using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels
{
	/// <summary>
	/// Item of a check list: a value, its text and whether it is checked.
	/// </summary>
	public class CheckedItemViewModel<T> : ViewModelBase
	{
		private bool isChecked;

		public CheckedItemViewModel()
		{
		}

		public CheckedItemViewModel(T value, string text, bool isChecked)
		{
			Value = value;
			Text = text;
			// Assigning the field raises no change notification during construction.
			this.isChecked = isChecked;
		}

		/// <summary>
		/// Value and Text raise no change notification; only IsChecked does.
		/// </summary>
		public T Value { get; set; }

		public string Text { get; set; }

		public bool IsChecked
		{
			get => isChecked;
			set => SetProperty(ref isChecked, value);
		}
	}
}
