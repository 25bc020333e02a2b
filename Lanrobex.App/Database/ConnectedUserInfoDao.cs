/*
 * Reads and updates the locally stored connected-user record: one check for whether any stored row
 * has a login, and one that clears the saved JWT on the single record and writes it back.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities;

namespace Lanrobex.App.Database;

public class ConnectedUserInfoDao:BaseDao<ConnectedUserInfo>
{
    public async Task<bool> HasBeenConnectedAsync()
    {
        return await Connection.ExecuteScalarAsync<int>($"select count(*) from {typeof(ConnectedUserInfo).Name} where Login is not null")>0;
    }

    public async Task<bool> ReinitializeCurrentUserJWT()
    {
        var connectedUserInfo = await GetSingletonAsync();
        var newRecordCount=0;
        if (connectedUserInfo != null)
        {
            connectedUserInfo.JwtToken = string.Empty;
            newRecordCount = await Connection.InsertOrReplaceAsync(connectedUserInfo);
        }

        // False when no record exists, because the count stays 0.
        return newRecordCount>0;
    }
}
