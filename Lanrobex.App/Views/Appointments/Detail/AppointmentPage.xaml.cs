#if ANDROID
using Android.Views;
#endif
using Lanrobex.App.Behaviors;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Appointments.Detail;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
#if ANDROID
using Microsoft.Maui.Platform;
#endif
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Views.Appointments.Detail;

public partial class AppointmentPage : Microsoft.Maui.Controls.ContentPage, IAwaitablePage<ContentActionExEnum>
{
}
