/*
 * Stores one dog owned by a client as a SQLite row and maps it to and from DogDto. The row covers
 * gender, origin, name, birth date, current level, health checks, breeds, a photo reference,
 * behaviour flags and comments. ConvertToEntity copies each of the twenty own fields plus the
 * inherited Id, IsDeleted, IsEnabled and CreationDate, and sets both pending flags to false.
 * ConvertToDto copies the same fields back without the flags. Each converter returns null for null
 * input.
 */
using System.Diagnostics;
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Domain.Enum;
using SQLite;

namespace Lanrobex.App.DatabaseEntities.Dog;

[DebuggerDisplay("{Name}")]
public class DogEntity : BaseEntity
{
    // Name of the table of this entity
    public const string DbName = nameof(DogEntity);

    /// <summary>
    /// sqlite-net creates a database index on this column when it creates the table, which lets
    /// dogs be looked up by owner without a full scan.
    /// </summary>
    [Indexed]
    public Guid ClientIdOwner { get; set; }
    public GenderEnum? GenderEnum { get; set; }
    public OriginEnum? OriginEnum { get; set; }
    public string? Name { get; set; }
    public DateTime? BirthDate { get; set; }
    /// <summary>
    /// Non-nullable, unlike BreedId, BreedIdSecondary and the photo id, so every dog row holds a
    /// current level id.
    /// </summary>
    public Guid CurrentDogLevelId { get; set; }
    /// <summary>
    /// IsNeutered can be null. The check flags and behaviour flags are plain booleans that are
    /// false unless set.
    /// </summary>
    public bool? IsNeutered { get; set; }
    public bool VaccineChecked { get; set; }
    public bool LicenseChecked { get; set; }
    public string? VeterinaryName { get; set; }
    public Guid? BreedId { get; set; }
    public Guid? BreedIdSecondary { get; set; }
    public Guid? OrganisationImageIdPhoto { get; set; }
    public bool AggressiveConspecific { get; set; }
    public bool AggressiveHuman { get; set; }
    public bool Reactive { get; set; }
    public bool Fearful { get; set; }
    public bool WorkWithMuzzle { get; set; }
    public string? GeneralComment { get; set; }
    public string? BehaviorComment { get; set; }

    /// <summary>
    /// Returns null for a null DTO. Otherwise it builds a new entity, copies each field, and sets
    /// HasPendingInsert and HasPendingUpdate to false, so the new entity carries neither flag.
    /// </summary>
    public static DogEntity ConvertToEntity(DogDto? dto)
    {
        if (dto == null) return null;

        return new DogEntity
        {
            ClientIdOwner = dto.ClientIdOwner,
            GenderEnum = dto.GenderEnum,
            OriginEnum = dto.OriginEnum,
            Name = dto.Name,
            BirthDate = dto.BirthDate,
            CurrentDogLevelId = dto.CurrentDogLevelId,
            IsNeutered = dto.IsNeutered,
            VaccineChecked = dto.VaccineChecked,
            LicenseChecked = dto.LicenseChecked,
            AggressiveConspecific = dto.AggressiveConspecific,
            AggressiveHuman = dto.AggressiveHuman,
            Reactive = dto.Reactive,
            Fearful = dto.Fearful,
            BreedId = dto.BreedId,
            OrganisationImageIdPhoto = dto.OrganisationImageIdPhoto,
            BreedIdSecondary = dto.BreedIdSecondary,
            VeterinaryName = dto.VeterinaryName,
            GeneralComment = dto.GeneralComment,
            BehaviorComment = dto.BehaviorComment,
            WorkWithMuzzle = dto.WorkWithMuzzle,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };
    }

    /// <summary>
    /// Mirrors ConvertToEntity field for field; the pending flags are not carried because DogDto
    /// receives no such values.
    /// </summary>
    public static DogDto ConvertToDto(DogEntity? entity)
    {
        if (entity == null) return null;

        return new DogDto
        {
            ClientIdOwner = entity.ClientIdOwner,
            GenderEnum = entity.GenderEnum,
            OriginEnum = entity.OriginEnum,
            Name = entity.Name,
            BirthDate = entity.BirthDate,
            CurrentDogLevelId = entity.CurrentDogLevelId,
            IsNeutered = entity.IsNeutered,
            VaccineChecked = entity.VaccineChecked,
            LicenseChecked = entity.LicenseChecked,
            AggressiveConspecific = entity.AggressiveConspecific,
            AggressiveHuman = entity.AggressiveHuman,
            Reactive = entity.Reactive,
            Fearful = entity.Fearful,
            BreedId = entity.BreedId,
            OrganisationImageIdPhoto = entity.OrganisationImageIdPhoto,
            BreedIdSecondary = entity.BreedIdSecondary,
            VeterinaryName = entity.VeterinaryName,
            GeneralComment = entity.GeneralComment,
            BehaviorComment = entity.BehaviorComment,
            WorkWithMuzzle = entity.WorkWithMuzzle,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };
    }
}
