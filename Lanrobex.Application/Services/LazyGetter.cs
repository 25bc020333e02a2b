/*
 * Memoizes an async lookup by id. The first request for an id awaits the getter and stores its
 * result in Buffered, and later requests return the stored value. A null id yields default without
 * calling the getter.
 */
namespace Lanrobex.Application.Services;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public class LazyGetter<T, TId>
    where TId : struct
{
    public Dictionary<TId, T> Buffered { get; set; } = new Dictionary<TId, T>();

    private Func<TId, Task<T>> GetterFunc { get; }

    public LazyGetter(Func<TId, Task<T>> getter)
    {
        GetterFunc = getter;
    }

    public async Task<T> GetByIdAsync(TId? id)
    {
        if (!id.HasValue)
        {
            return default;
        }

        bool hasValue = Buffered.TryGetValue(id.Value, out var result);

        if (hasValue)
        {
            return result;
        }

        var newItem = await GetterFunc(id.Value);
        // Null results are cached too. If the same id was stored while awaiting, for example by an
        // overlapping call, Add throws on the duplicate key.
        Buffered.Add(id.Value, newItem);
        return newItem;
    }

    public void Clear()
    {
        Buffered.Clear();
    }
}
