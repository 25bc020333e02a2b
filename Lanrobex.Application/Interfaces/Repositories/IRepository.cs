/*
 * Declares a generic create, read, update and delete contract over a model class TModel keyed by
 * TId. It covers single and batch forms of each operation, and two upserts that also report what
 * they did.
 */
namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRepository<TModel, TId> where TModel : class
{
    Task<IEnumerable<TModel>> GetAllModelsAsync(string includeProperties = "");
    Task<IEnumerable<TModel>> GetAllModelsByIdAsync(IEnumerable<TId> ids);
    Task<TModel> GetModelByIdAsync(TId id, string includeProperties = "");
    Task<TModel> InsertModelAsync(TModel modelToInsert);
    Task<List<TModel>> InsertAllModelsAsync(IEnumerable<TModel> modelsToInsert);
    Task<TModel> InsertOrUpdateModelAsync(TModel model);
    /// <summary>
    /// The tuple pairs the model with an isDirty flag, while InsertOrUpdateModelAsync returns the
    /// model alone.
    /// </summary>
    Task<(TModel model, bool isDirty)> InsertOrReplaceModelAsync(TModel model);
    /// <summary>
    /// The result is split into two lists named newModels and existingModels instead of one
    /// combined list.
    /// </summary>
    Task<(List<TModel> newModels, List<TModel> existingModels)> InsertOrUpdateAllModelsAsync(IEnumerable<TModel> models);
    Task<bool> DeleteByIdAsync(TId id);
    /// <summary>
    /// Both overloads take Guid ids whatever TId is, and they name the id column as a string.
    /// </summary>
    Task<int> DeleteAllByIdAsync(Guid id, string idColumnName);
    Task<int> DeleteAllByIdAsync(List<Guid> ids, string idColumnName);
    Task DeleteModelAsync(TModel modelToDelete);
    Task DeleteAllAsync();
    Task<TModel> UpdateModelAsync(TModel modelToUpdate);
}
