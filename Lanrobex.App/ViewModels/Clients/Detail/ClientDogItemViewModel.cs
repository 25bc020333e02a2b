/*
 * Holds two values, fixed at construction, that display one dog in a client's details: its
 * avatar-with-text view model and a level image.
 */
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.ViewModels.Clients.Detail;

public class ClientDogItemViewModel
{
	public ClientDogItemViewModel(AvatarItemWithTextViewModel dogAvatar, ImageSource dogLevelImageSource)
	{
		DogAvatar = dogAvatar;
		DogLevelImageSource = dogLevelImageSource;
	}

	public AvatarItemWithTextViewModel DogAvatar { get; }
	public ImageSource DogLevelImageSource { get; }
}
