// Stand-in for the Lanrobex web server's database: users and their passwords, tokens, the mails it sends, and each
// organisation's rows (the DTOs of Lanrobex.Application) with the row version they were last written at.
using System.Reflection;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Newtonsoft.Json;

namespace Lanrobex.Stubs.Server;

public class StoredUser
{
    /// <summary>Who the user is (id, e-mail, organisation); what changes (name, e-mail confirmed) is read from the organisation's UserDto row.</summary>
    public UserDto User { get; set; }
    public string Password { get; set; }
    public Lanrobex.Domain.Enum.RoleEnum Role { get; set; }
    public string EmailValidationToken { get; set; }
    public string PasswordResetToken { get; set; }
}

public record SentMail(string To, string Subject, string Link);

public class ServerStore
{
    private readonly object gate = new();
    private long rowVersion;
    private readonly Dictionary<Guid, Dictionary<Type, Dictionary<Guid, (long Version, object Dto)>>> organisations = new();

    public Dictionary<string, StoredUser> UsersByEmail { get; } = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<string, Guid> Tokens { get; } = new();
    /// <summary>The trainer each Administrator's token acts as, once chosen.</summary>
    public Dictionary<string, Guid> ActingAs { get; } = new();
    public List<SentMail> Mails { get; } = new();
    public object Gate => gate;

    public StoredUser FindUser(Guid userId) => UsersByEmail.Values.FirstOrDefault(o => o.User.Id == userId);

    public string IssueToken(Guid userId)
    {
        var token = Guid.NewGuid().ToString("N");
        Tokens[token] = userId;
        return token;
    }

    public static Guid IdOf(object dto) => (Guid)dto.GetType().GetProperty("Id")!.GetValue(dto)!;

    private static object Copy(object dto) => JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dto), dto.GetType());

    private Dictionary<Guid, (long Version, object Dto)> Table(Guid organisationId, Type type)
    {
        if (!organisations.TryGetValue(organisationId, out var tables))
            organisations[organisationId] = tables = new();
        if (!tables.TryGetValue(type, out var rows))
            tables[type] = rows = new();
        return rows;
    }

    /// <summary>Writes a row at a new row version (what the next sync of the organisation returns).</summary>
    public T Upsert<T>(Guid organisationId, T dto)
    {
        lock (gate)
        {
            Table(organisationId, dto.GetType())[IdOf(dto)] = (++rowVersion, Copy(dto));
            return dto;
        }
    }

    public void UpsertAll(Guid organisationId, System.Collections.IEnumerable dtos)
    {
        foreach (var dto in dtos)
            Upsert(organisationId, dto);
    }

    public List<T> All<T>(Guid organisationId)
    {
        lock (gate)
        {
            return Table(organisationId, typeof(T)).Values.Select(o => (T)Copy(o.Dto)).ToList();
        }
    }

    /// <summary>The rows not deleted.</summary>
    public List<T> Alive<T>(Guid organisationId) where T : BaseDto => All<T>(organisationId).Where(o => !o.IsDeleted).ToList();

    public T Find<T>(Guid organisationId, Guid id)
    {
        lock (gate)
        {
            return Table(organisationId, typeof(T)).TryGetValue(id, out var row) ? (T)Copy(row.Dto) : default;
        }
    }

    /// <summary>Changes a row and writes it at a new row version; false when there is no such row.</summary>
    public bool Update<T>(Guid organisationId, Guid id, Action<T> change)
    {
        lock (gate)
        {
            T dto = Find<T>(organisationId, id);
            if (dto == null)
                return false;
            change(dto);
            Upsert(organisationId, dto);
            return true;
        }
    }

    /// <summary>Deletes a row as the server does: marked deleted, so that the next sync tells the devices.</summary>
    public bool Delete<T>(Guid organisationId, Guid id) where T : BaseDto => Update<T>(organisationId, id, o => o.IsDeleted = true);

    /// <summary>Removes every row of an organisation but its users and the organisation itself (marked deleted).</summary>
    public void DeleteAll(Guid organisationId, params Type[] keptTypes)
    {
        lock (gate)
        {
            foreach (var (type, rows) in organisations.GetValueOrDefault(organisationId) ?? new())
            {
                if (keptTypes.Contains(type) || !typeof(BaseDto).IsAssignableFrom(type))
                    continue;
                foreach (var id in rows.Keys.ToList())
                {
                    var dto = (BaseDto)rows[id].Dto;
                    if (!dto.IsDeleted)
                    {
                        dto.IsDeleted = true;
                        rows[id] = (++rowVersion, dto);
                    }
                }
            }
        }
    }

    public long RowVersion { get { lock (gate) return rowVersion; } }

    /// <summary>Fills each list of <paramref name="data"/> with the organisation's rows of its type newer than <paramref name="fromRowVersion"/>.</summary>
    public void FillNewerRows(Guid organisationId, long fromRowVersion, object data)
    {
        lock (gate)
        {
            foreach (PropertyInfo property in data.GetType().GetProperties())
            {
                if (!property.PropertyType.IsGenericType || property.PropertyType.GetGenericTypeDefinition() != typeof(List<>))
                    continue;
                var list = (System.Collections.IList)property.GetValue(data);
                var type = property.PropertyType.GetGenericArguments()[0];
                foreach (var row in Table(organisationId, type).Values.Where(o => o.Version > fromRowVersion).OrderBy(o => o.Version))
                    list.Add(Copy(row.Dto));
            }
        }
    }

    /// <summary>Stores each row of each list of <paramref name="data"/> (what a device pushes).</summary>
    public void StoreAllRows(Guid organisationId, object data)
    {
        foreach (PropertyInfo property in data.GetType().GetProperties())
        {
            if (property.GetValue(data) is System.Collections.IList list && property.PropertyType.IsGenericType)
                UpsertAll(organisationId, list);
        }
    }
}
