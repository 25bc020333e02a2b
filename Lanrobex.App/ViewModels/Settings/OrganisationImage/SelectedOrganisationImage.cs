using Lanrobex.App.DatabaseEntities.OrganisationData;

namespace Lanrobex.App.ViewModels.Settings.OrganisationImage
{
   /// <summary>
   /// Parameter of the edit command: the image chosen and the element it was chosen from (to reach its page).
   /// </summary>
   public class SelectedOrganisationImage
   {
      /// <summary>
      /// Both values are stored as given; EditCommand uses OrganisationImage and reaches the
      /// cropper's parent page through VisualElement.
      /// </summary>
      public SelectedOrganisationImage(OrganisationImageEntity organisationImage, VisualElement visualElement)
      {
         OrganisationImage = organisationImage;
         VisualElement = visualElement;
      }

      public OrganisationImageEntity OrganisationImage { get; }

      public VisualElement VisualElement { get; }
   }
}
