/*
 * Wraps a list of clients with their memberships. The public constructor rejects a null list with
 * ArgumentNullException, while the parameterless one, meant for deserializers, leaves the list
 * null.
 */
using Lanrobex.Application.Responses.Client;
using System;
using System.Collections.Generic;

namespace Lanrobex.Application.Responses.Account
{
    public class FindClientsResponse
    {
        [Obsolete("Constructor for deserialization")]
        public FindClientsResponse() { }

        public FindClientsResponse(List<ClientWithMembershipResponse> clientsWithMembership)
        {
            ClientsWithMembership = clientsWithMembership ?? throw new ArgumentNullException(nameof(clientsWithMembership));
        }

        public List<ClientWithMembershipResponse> ClientsWithMembership { get; set; }
    }
}
