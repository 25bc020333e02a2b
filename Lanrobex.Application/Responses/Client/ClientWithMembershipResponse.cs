/*
 * Pairs a client record with its membership status and builds a last-name-first display name from
 * them.
 */
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;


namespace Lanrobex.Application.Responses.Client;

public class ClientWithMembershipResponse
{
    /// <summary>
    /// Reads Client, so a null Client throws NullReferenceException; the third argument is always
    /// null, and the last argument is true only when MembershipStatus is NoMembership.
    /// </summary>
    public string GetFullName() => DisplayHelper.GetFullNameWithProspect(Client.FirstName,
                                                                Client.LastName,
                                                                null,
                                                                DisplayHelper.FullNameTypeEnum.LastNameFirstName,
                                                                MembershipStatus == MembershipStatusEnum.NoMembership);

    public ClientDto Client { get; set; }
    public MembershipStatusEnum MembershipStatus { get; set; }

    /// <summary>
        /// Constructor for deserialization
        /// </summary>
    [Obsolete("Constructor for deserialization")]
    public ClientWithMembershipResponse() { }
    public ClientWithMembershipResponse(ClientDto client, MembershipStatusEnum membershipStatus)
    {
        Client = client;
        MembershipStatus = membershipStatus;
    }
}
