// Stand-in for SQL Server's built-in functions NEWID() and GETDATE(), which the model's SQL defaults call.
// SQLite takes SQL Server's place here; this interceptor gives each SQLite connection both functions as it opens.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace Microsoft.SelfService.Portal.Core.API.Stubs
{
    public class SqlServerFunctions : DbConnectionInterceptor
    {
        public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
        {
            AddFunctions((SqliteConnection)connection);
        }

        public override Task ConnectionOpenedAsync(DbConnection connection, ConnectionEndEventData eventData, CancellationToken cancellationToken = default)
        {
            AddFunctions((SqliteConnection)connection);
            return Task.CompletedTask;
        }

        // EF keeps Guids in SQLite as uppercase text, so NEWID() answers the same way.
        private static void AddFunctions(SqliteConnection connection)
        {
            connection.CreateFunction("NEWID", () => Guid.NewGuid().ToString().ToUpperInvariant(), isDeterministic: false);
            connection.CreateFunction("GETDATE", () => DateTime.Now, isDeterministic: false);
        }
    }
}
