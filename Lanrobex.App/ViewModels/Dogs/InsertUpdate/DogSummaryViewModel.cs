/*
 * Holds the values shown in a dog summary: identity details, breeds and a level with its image.
 * Each property stores into its own field through SetProperty, and no code here links them, so
 * whoever fills the summary sets each value separately.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.ReferenceData;
using Microsoft.Maui.Controls;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dogs.InsertUpdate;
public class DogSummaryViewModel : ViewModelBase
{
    private ImageSource photoImageSource;
    public ImageSource PhotoImageSource
    {
        get => photoImageSource;
        set => SetProperty(ref photoImageSource, value);
    }

    private string name;
    public string Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    /// <summary>
    /// Birth date, gender and neutered state are nullable, so a summary can still be shown when any
    /// of them is unknown.
    /// </summary>
    private DateTime? birthDate;
	public DateTime? BirthDate
    {
        get => birthDate;
        set => SetProperty(ref birthDate,value);
    }

    private GenderEnum? genderEnum;
    public GenderEnum? GenderEnum
    {
        get => genderEnum;
        set => SetProperty(ref genderEnum, value);
    }

    private bool? isNeutered;
    public bool? IsNeutered
    {
        get => isNeutered;
        set => SetProperty(ref isNeutered,value);
    }

    private BreedViewModel breed;
    public BreedViewModel Breed
    {
        get => breed;
        set => SetProperty(ref breed, value);
    }

    /// <summary>
    /// A second breed alongside Breed; as a reference it stays null until something assigns it.
    /// </summary>
    private BreedViewModel breedSecondary;
    public BreedViewModel BreedSecondary
    {
        get => breedSecondary;
        set => SetProperty(ref breedSecondary, value);
    }

    private ImageSource levelImageSource;
    public ImageSource LevelImageSource
    {
        get => levelImageSource;
        set => SetProperty(ref levelImageSource, value);
    }

    private string levelName;
    public string LevelName
    {
        get => levelName;
        set => SetProperty(ref levelName, value);
    }

}
