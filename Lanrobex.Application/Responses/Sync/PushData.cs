/*
 * Collects the records sent up in one push, with one list per entity type. Every list starts
 * empty, so HasChanges and GetChangesCount work on a fresh instance.
 */
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Responses.OrganisationData;

using System.Collections.Generic;

namespace Lanrobex.Application.Responses.Sync
{
    public class PushData
    {
        public List<ClientDto> Clients { get; set; } = new List<ClientDto>();
        public List<DogDto> Dogs { get; set; } = new List<DogDto>();
        public List<DogLevelDto> DogLevels { get; set; } = new List<DogLevelDto>();
        public List<OrganisationImageDto> OrganisationImages { get; set; } = new List<OrganisationImageDto>();
        public List<OrganisationFieldConfigurationDto> OrganisationFieldConfigurations { get; set; } = new List<OrganisationFieldConfigurationDto>();
        public List<MembershipDto> Memberships { get; set; } = new List<MembershipDto>();
        public List<MembershipActivityDto> MembershipActivities { get; set; } = new List<MembershipActivityDto>();
        public List<NoteDto> Notes { get; set; } = new List<NoteDto>();
        public List<ClosureMessageDto> ClosureMessages { get; set; } = new List<ClosureMessageDto>();

        /// <summary>
        /// Delegates to GetChangesCount, so it looks at exactly the same lists.
        /// </summary>
        public bool HasChanges()
        {
            return GetChangesCount() > 0;
        }

        /// <summary>
        /// Sums the counts of all nine lists; for example, 2 clients, 1 dog and 3 notes give 6. A
        /// list set to null by a caller or a deserializer makes this throw NullReferenceException.
        /// </summary>
        public int GetChangesCount()
        {
            return Clients.Count +
                   Dogs.Count +
                   DogLevels.Count +
                   OrganisationFieldConfigurations.Count +
                   OrganisationImages.Count +
                   Memberships.Count +
                   MembershipActivities.Count +
                   Notes.Count +
                   ClosureMessages.Count;
        }
    }
}
