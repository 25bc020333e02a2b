/*
 * Reports a fixed environment value: the Environnement property always returns Development.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Environnement
{
    public class EnvironnementService : IEnvironnementService
    {
        public EnvironmentEnum Environnement => EnvironmentEnum.Development;

        public EnvironnementService()
        {   
        }
    }
}
