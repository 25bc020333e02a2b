using Mopups.Pages;
using Mopups.Animations;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _PopupEditRepetition : PopupPage
{
    public _PopupEditRepetition()
    {
        InitializeComponent();

        CloseWhenBackgroundIsClicked = true;

#if ANDROID
        Animation = new ScaleAnimation 
        {
            ScaleIn = 1.0,
            ScaleOut = 1.0,
            DurationIn = 0,
            DurationOut = 0
        };
#else
        Animation = new ScaleAnimation 
        {
            ScaleIn = 0.9,
            ScaleOut = 0.9,
            DurationIn = 200,
            DurationOut = 200
        };

#endif
    }
}
