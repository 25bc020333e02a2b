using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels
{
	/// <summary>
	/// Item of a picker or list: a value and its display text.
	/// </summary>
	public class TextItemViewModel<T> : ViewModelBase
	{
		/// <summary>
		/// Both members are get-only, so an item never changes after construction.
		/// </summary>
		public TextItemViewModel(T value, string text)
		{
			Value = value;
			Text = text;
		}

		public T Value { get; }

		public string Text { get; }
	}
}
