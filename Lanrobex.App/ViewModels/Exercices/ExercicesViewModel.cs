/*
 * View model for a test screen. It exposes a title, a refresh command that syncs with the server
 * and then re-initializes, and a command that shows a modal OK dialog. It also holds validatable
 * string and date fields with sample values, and a list of example strings with three selected
 * values. Each command getter builds a new AsyncRelayCommand on every access, so bindings receive
 * a fresh instance each time.
 */
using System.Windows.Input;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Exercices;

public class ExercicesViewModel : ViewModelBase
{
	private string title = string.Empty;

	public string Title
	{
		get => title;
		set => SetProperty(ref title, value);
	}

	/// <summary>
	/// Refresh runs the server sync first and only then calls InitializeAsync with forceRefresh set
	/// to true.
	/// </summary>
	public ICommand RefreshCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				await ExecuteRefreshCommandAsync();
			});
		}
	}

	public ICommand TestClickedCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				await DialogService.ShowModalOkAsync("Beauty", "Clicked !", okText: null, imageSource: null,
					okStyleEnum: ButtonStyleEnum.Normal);
			});
		}
	}

	/************ VALIDATION TESTS ****************/

	private ValidatableString validatableText = new(true, false) {  Value = "Bonjour" };
	public ValidatableString ValidatableText
	{
		get => validatableText;
		set => SetProperty(ref validatableText, value);
	}

	private ValidatableObject<DateTime?> validatableDateTime1 = new(null, false) { Value = null };
	public ValidatableObject<DateTime?> ValidatableDateTime1
	{
		get => validatableDateTime1;
		set => SetProperty(ref validatableDateTime1, value);
	}

	private ValidatableObject<DateTime?> validatableDateTime2 = new(null, false) { Value = DateTime.Now };
	public ValidatableObject<DateTime?> ValidatableDateTime2
	{
		get => validatableDateTime2;
		set => SetProperty(ref validatableDateTime2, value);
	}

	/// <summary>
	/// Sample date set 400 days after today's midnight.
	/// </summary>
	private ValidatableObject<DateTime?> validatableDateTime3 = new(null, false) { Value = DateTime.Today.AddDays(400) };
	public ValidatableObject<DateTime?> ValidatableDateTime3
	{
		get => validatableDateTime3;
		set => SetProperty(ref validatableDateTime3, value);
	}

	/************ Other  ****************/
	private async Task ExecuteRefreshCommandAsync()
	{
		// The sync is awaited to completion before re-initializing, so any reload runs after the
		// sync has finished.
		await SyncService.SyncWithServerAsync();
		await InitializeAsync(forceRefresh: true);
	}

	/// <summary>
	/// IsBusy stays true for the whole call and is reset in finally, including when an exception is
	/// passed to ExceptionService.
	/// </summary>
	public async Task InitializeAsync(bool forceRefresh = false)
	{
		IsBusy = true;

		try
		{
			await Task.CompletedTask;
		}
		catch (Exception ex)
		{
			await ExceptionService.HandleExceptionAsync(ex);
		}
		finally
		{
			IsBusy = false;
		}
	}

	/// <summary>
	/// The field holds a reference to the same list as the static ExampleStrings, so items added
	/// through either one appear in both. Static fields are initialized before any instance, so the
	/// list is already populated here.
	/// </summary>
	private List<string> testValues = ExampleStrings;
	public List<string> TestValues

	{
		get => testValues;
		set => SetProperty(ref testValues, value);
	}
	public static List<string> ExampleStrings = new List<string> { "Long choice1", "Long choice2", "Long choice3 this is a very very long text" };

	/// <summary>
	/// Index 2 is the third, longest entry. ExampleStrings needs at least three items, otherwise
	/// this initializer throws ArgumentOutOfRangeException.
	/// </summary>
	private string selectedTestValue = ExampleStrings[2];
	public string SelectedTestValue

	{
		get => selectedTestValue;
		set => SetProperty(ref selectedTestValue, value);
	}


	private string selectedTestValue2 = ExampleStrings[1];
	public string SelectedTestValue2

	{
		get => selectedTestValue2;
		set => SetProperty(ref selectedTestValue2, value);
	}

	/// <summary>
	/// Starts as null, meaning no value is selected.
	/// </summary>
	private string? selectedTestValue3 = null;
	public string? SelectedTestValue3

	{
		get => selectedTestValue3;
		set => SetProperty(ref selectedTestValue3, value);
	}
}
