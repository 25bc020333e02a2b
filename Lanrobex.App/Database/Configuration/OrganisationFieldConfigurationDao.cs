/*
 * Fetches organisation field configuration rows whose TableName matches, passing the value as a
 * bound query parameter.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Configuration;

namespace Lanrobex.App.Database.Configuration;

public class OrganisationFieldConfigurationDao : BaseEntityDao<OrganisationFieldConfigurationEntity>
{
	public async Task<List<OrganisationFieldConfigurationEntity>> GetAllByTableNameAsync(string tableName)
	{
		// Names come from nameof, so renaming the entity or its property updates the query too.
		var sqlCommand = $"select * from {nameof(OrganisationFieldConfigurationEntity)} where {nameof(OrganisationFieldConfigurationEntity.TableName)}=?";
		return await Connection.QueryAsync<OrganisationFieldConfigurationEntity>(sqlCommand, tableName);
	}
}
