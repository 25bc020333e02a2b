using Android.Views;
using Lanrobex.App.Behaviors;
using Lanrobex.App.Constants;
using Lanrobex.App.Enum;
using Lanrobex.App.Helpers;
using Lanrobex.App.UserController;
using Lanrobex.App.ViewModels.Appointments.Detail;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Appointments.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Dto.Appointment;
using Lanrobex.Domain.DTO.Lesson;
using Lanrobex.Domain.Dto.Session;
using Lanrobex.Domain.Dto.TimeSlot;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Views.Appointments.Detail;

public partial class AppointmentPage : Microsoft.Maui.Controls.ContentPage, IAwaitablePage<ContentActionExEnum>
{
}
