/*
 * Reports whether a client was found together with that client; the parameterless constructor
 * leaves Exists false and Client null.
 */
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.Application.Responses.Account 
{
    public class ClientExistsDto
    {
        public ClientExistsDto()
        {        
        }

        public ClientExistsDto(bool exists, ClientDto client)
        {
            Exists = exists;
            Client = client;
        }

        public bool Exists { get; set; }
        public ClientDto Client { get; set; }
    }
}
