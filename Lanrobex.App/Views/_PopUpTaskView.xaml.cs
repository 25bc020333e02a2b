/*
 * Popup that binds to itself to show a title and body, with an optional footer view added to a
 * placeholder that is hidden until then. The close button and a background tap both dismiss by
 * popping every open popup through the navigation service resolved from the IoC container.
 */
using Lanrobex.App.TinyIoC;
using Mopups.Animations;
using Mopups.Enums;
using Mopups.Interfaces;
using Mopups.Pages;
using Lanrobex.App.Services.Navigation;
using Mopups.Services;
using CommunityToolkit.Maui;

namespace Lanrobex.App.Views;

public partial class _PopUpTaskView : PopupPage
{
	private string popUpTitle ;
	private string popUpBody ;

	public string PopUpTitle {
		get{
			return popUpTitle;
		}
		set{
			popUpTitle = value;
			OnPropertyChanged (nameof(PopUpTitle));
		}
	}

	public string PopUpBody {
		get{
			return popUpBody;
		}
		set{
			popUpBody = value;
			OnPropertyChanged (nameof(PopUpBody));
		}
	}

	public _PopUpTaskView(string title, string body, View? optionnalfooterView = null)
	{
		InitializeComponent();
		BindingContext = this;        
        PopUpTitle = title;
        PopUpBody = body;
        
        if(optionnalfooterView != null){
        	footerViewPlaceHolder.Children.Add(optionnalfooterView);
        	footerViewPlaceHolder.IsVisible = true;
        }
	}

	protected override void OnAppearingAnimationBegin()
	{
		base.OnAppearingAnimationBegin();		
		// A height request of -1 clears any fixed height, so the frame sizes to its content once
		// the animation starts.
		this.FrameContainer.HeightRequest = -1;
	}

	private void OnCloseButtonTapped(object sender, EventArgs e)
    {
        CloseAllPopup();
    }

    protected override bool OnBackgroundClicked()
    {
        CloseAllPopup();
        // False stops the base popup from closing on its own, since CloseAllPopup already handles
        // dismissal.
        return false;
    }

    private async void CloseAllPopup(){
		await IoC.Resolve<INavigationService>().PopAllPopupsAsync(true);
	}
}
