/*
 * Hosts the dog creation wizard. The constructor sets a fresh CreateDogViewModel and builds the
 * step layout. It routes both the Shell back button and the hardware back button to
 * GoToPreviousCommand.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Dogs.InsertUpdate
{
    /// <summary>
    /// The wizard creating a dog (and its client when needed), CreateDogViewModel; its content is built by CreateStepsLayout.
    /// </summary>
    public partial class CreateDogPage
    {
        public CreateDogViewModel ViewModel => BindingContext as CreateDogViewModel;

        public OKCancelEnum Result => ViewModel.Result;

        public Page AwaitablePage => this;

        public CreateDogPage()
        {
            // Set first because ViewModel is read from BindingContext, and CreateStepsLayout and
            // the back-button setup below need it.
            BindingContext = new CreateDogViewModel();
            Content = CreateStepsLayout();
            Shell.SetBackButtonBehavior(this, ViewModel.CreateBackButtonBehavior(ViewModel.GoToPreviousCommand));

            this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.GoToPreviousCommand.Execute(null);
            return true;
        }
    }
}
