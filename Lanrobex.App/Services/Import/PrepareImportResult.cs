/*
 * Gathers per-client, per-dog and per-membership preparation results into separate lists by the
 * work each record needs: create, update, insert under an existing client, delete, or ignore. The
 * dog and membership methods take an isNewClient flag. For a new client, new child records go to
 * the Create lists. For an existing client, they go to the Update…Insert lists. Warnings from
 * every result are added to the inherited ErrorWarnings.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Import;

public class PrepareImportResult : ImportResult
{
    public List<ClientEntity> UpdateClients { get; set; } = new List<ClientEntity>();
    public List<DogEntity> UpdateDogs { get; set; } = new List<DogEntity>();
    public List<MembershipEntity> UpdateMemberships { get; set; } = new List<MembershipEntity>();

    /// <summary>
    /// These lists hold new dogs and levels attached to a client that already exists, kept apart
    /// from CreateDogs and CreateDogLevels, which hold the children of a new client.
    /// </summary>
    public List<DogEntity> UpdateDogsInsert { get; set; } = new List<DogEntity>();
    public List<DogLevelEntity> UpdateDogLevelsInsert { get; set; } = new List<DogLevelEntity>();

    public List<MembershipEntity> UpdateMembershipsInsert { get; set; } = new List<MembershipEntity>();

    /// <summary>
    /// Activities of existing clients keep their ImportMembershipActivityInfo, so each one's
    /// ImportCondition stays available. Activities of a new client keep only the entity, in
    /// CreateMembershipActivities.
    /// </summary>
    public List<(MembershipActivityEntity, ImportMembershipActivityInfo)> UpdateMembershipActivitiesInsertUpdate
    { get; set; } = new List<(MembershipActivityEntity, ImportMembershipActivityInfo)>();

    public List<ClientEntity> CreateClients { get; set; } = new List<ClientEntity>();
    public List<DogEntity> CreateDogs { get; set; } = new List<DogEntity>();
    public List<DogLevelEntity> CreateDogLevels { get; set; } = new List<DogLevelEntity>();
    public List<MembershipEntity> CreateMemberships { get; set; } = new List<MembershipEntity>();
    public List<MembershipActivityEntity> CreateMembershipActivities { get; set; } = new List<MembershipActivityEntity>();

    public List<ClientEntity> DeleteClients { get; set; } = new List<ClientEntity>();
    public List<DogEntity> DeleteDogs { get; set; } = new List<DogEntity>();

    public List<ClientEntity> IgnoredClients { get; set; } = new List<ClientEntity>();
    public List<DogEntity> IgnoredDogs { get; set; } = new List<DogEntity>();
    public List<MembershipEntity> IgnoredMemberships { get; set; } = new List<MembershipEntity>();

    public PrepareImportResult() : base()
    {
        // A new result starts out successful. IsSuccess itself comes from the base ImportResult.
        IsSuccess = true;
    }

    /// <summary>
    /// The warning and ignored clients are recorded before the IsSuccess check, so they are kept
    /// even after a failure. Only queuing the client itself is skipped once IsSuccess is false.
    /// </summary>
    public void AddClientResult(PrepareImportClientResult clientResult)
    {
        ErrorWarnings.AddIfNotNull(clientResult.Warning);
        IgnoredClients.AddRangeIfNotNull(clientResult.IgnoredClients);

        if (!IsSuccess)
            return;

        if (clientResult.IsNewClient)
            CreateClients.AddIfNotNull(clientResult.Client);
        else
            UpdateClients.AddIfNotNull(clientResult.Client);
    }

    /// <summary>
    /// Unlike AddClientResult, this method does not check IsSuccess. For example, a new dog under
    /// an existing client goes to UpdateDogsInsert, and its level goes to UpdateDogLevelsInsert.
    /// </summary>
    public void AddDogResults(List<PrepareImportDogResult> dogResults, bool isNewClient)
    {
        ErrorWarnings.AddRangeIfNotNull(dogResults.Select(o => o.ErrorWarning));
        IgnoredDogs.AddRangeIfNotNull(dogResults.SelectMany(o => o.IgnoredDogs));

        foreach (var item in dogResults)
        {
            if (item.IsNewDog)
            {
                if (isNewClient)
                {
                    CreateDogs.AddIfNotNull(item.Dog);
                    CreateDogLevels.AddIfNotNull(item.NewDogLevel);
                }
                else
                {
                    UpdateDogsInsert.AddIfNotNull(item.Dog);
                    UpdateDogLevelsInsert.AddIfNotNull(item.NewDogLevel);
                }
            }
            else
            {
                // An existing dog can still bring a new level. That level goes to the same
                // UpdateDogLevelsInsert list used for new dogs of existing clients.
                UpdateDogs.AddIfNotNull(item.Dog);
                UpdateDogLevelsInsert.AddIfNotNull(item.NewDogLevel);
            }
        }
    }

    /// <summary>
    /// A new membership of a new client goes to CreateMemberships with bare activity entities. A
    /// new membership of an existing client goes to UpdateMembershipsInsert, and an existing
    /// membership goes to UpdateMemberships. In those last two cases the activity and info pairs
    /// are kept together.
    /// </summary>
    public void AddMembershipResults(List<PrepareImportMembershipResult> membershipResults, bool isNewClient)
    {
        ErrorWarnings.AddRangeIfNotNull(membershipResults.Select(o => o.Warning));
        IgnoredMemberships.AddRangeIfNotNull(membershipResults.SelectMany(o => o.IgnoredMemberships));

        foreach (var item in membershipResults)
        {
            if (item.Infos.IsNewMembership)
            {
                if (isNewClient)
                {
                    CreateMemberships.AddIfNotNull(item.Membership);

                    // An activity whose ImportCondition is anything other than Always stops the
                    // method with UnexpectedResultException. By that point, this membership is
                    // already in CreateMemberships and earlier items have already been routed.
                    if (item.MembershipActivities.Any(membershipActivity =>
                            membershipActivity.Item2.ImportCondition != ImportMembershipActivityConditionEnum.Always))
                    {
                        throw new UnexpectedResultException($"New clients should always create membership activities with condition = Always");
                    }

                    // Only the entity, Item1, of each pair is kept; its import info is discarded.
                    CreateMembershipActivities.AddRangeIfNotNull(item.MembershipActivities.Select(membershipActivity => membershipActivity.Item1));
                }
                else
                {
                    UpdateMembershipsInsert.AddIfNotNull(item.Membership);
                    UpdateMembershipActivitiesInsertUpdate.AddRangeIfNotNull(item.MembershipActivities);
                }
            }
            else
            {
                UpdateMemberships.AddIfNotNull(item.Membership);
                UpdateMembershipActivitiesInsertUpdate.AddRangeIfNotNull(item.MembershipActivities);
            }
        }
    }
}
