using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

public partial class CreateClientPage : IAwaitablePage<OKCancelEnum>
{

}
