// Namespaces that the Domain's files name in their usings; their own types are not part of this project.
namespace Lanrobex.Domain.Exceptions { }
namespace Lanrobex.Domain.Bases.Collections { }
