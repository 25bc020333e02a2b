using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.ViewModels.Clients.Detail;

public class ClientDogItemViewModel
{
	public ClientDogItemViewModel(AvatarItemWithTextViewModel dogAvatar, ImageSource doglevelImageSource)
	{
		DogAvatar = dogAvatar;
		DogLevelImageSource = doglevelImageSource;
	}

	public AvatarItemWithTextViewModel DogAvatar { get; }
	public ImageSource DogLevelImageSource { get; }
}
