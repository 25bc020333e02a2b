/*
 * A marker interface that narrows IRepository to models derived from BaseModel.
 */
using Lanrobex.Domain.Models;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IBaseEntityRepository<TModel, TId> : IRepository<TModel, TId> where TModel : BaseModel
{
}
