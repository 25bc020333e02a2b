/*
 * Lets a caller await this page until the OKCancelEnum answer is set on the shared Result
 * completion source, then hands that answer back wrapped as loaded data.
 */
using System;
using System.Threading.Tasks;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.Views.Shared;
using Lanrobex.DeviceServicesComponent.Exceptions;
using Lanrobex.DataAccessComponent.Services.Interfaces;
using Lanrobex.DataAccessComponent.Utils;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using OneOf;

namespace Lanrobex.App.Views.Memberships.Extend;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExtendMembershipsPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    public async Task<LoadedData<OKCancelEnum>> WaitForResultAsync()
    {
        TaskCompletionSource<OKCancelEnum> taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
        // Each call replaces Result, so only the most recent waiter can be completed through this
        // property.
        Result = taskCompletionSource;

        // Resumes only once the Result source is completed; a faulted source makes this await
        // throw.
        OneOf<OKCancelEnum, DeviceServicesException> result = await taskCompletionSource.Task;

        // Maps either side of the OneOf into the matching side of the return union.
        return result.Match(OneOf<LoadedData<OKCancelEnum>, DeviceServicesException>.FromT0,
                            OneOf<LoadedData<OKCancelEnum>, DeviceServicesException>.FromT1);
    }

    TaskCompletionSource<OKCancelEnum> Result { get; set; }
}
