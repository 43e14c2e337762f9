/*
 * Runs the real program against a SQLite database file of its own in the temp folder, and can
 * point its Orchestrator:Url setting at a given address. Tests seed rows through Sql and call
 * endpoints through Get, Post or Client. Disposal stops the host, empties the SQLite connection
 * pools and then deletes the file.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.SelfService.Portal.Core.API.Context;

namespace Microsoft.SelfService.Portal.Core.API.Tests
{
    // The real Program on a SQLite file of its own; rows that no endpoint writes go in as SQL.
    public class ApiFactory : WebApplicationFactory<Program>
    {
        /// <summary>
        /// A new file name per factory, so no two tests see each other's rows.
        /// </summary>
        private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        private readonly string? _orchestratorUrl;

        public HttpClient Client { get; }

        public ApiFactory(string? orchestratorUrl = null)
        {
            // Must be set before CreateClient, which builds the host and runs ConfigureWebHost; in
            // the other order the orchestrator setting would not be applied.
            _orchestratorUrl = orchestratorUrl;
            Client = CreateClient();
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:DefaultConnection", "Data Source=" + _database);
            if (_orchestratorUrl != null)
            {
                builder.UseSetting("Orchestrator:Url", _orchestratorUrl);
            }
        }

        /// <summary>
        /// The arguments are pasted into the SQL text, so strings need their own quotes. For
        /// example, ("Templates", "Name, CloudTemplate", "'Web server', 0") inserts a new uppercase
        /// Id, 'Web server', 0, and GETDATE() with 'test' for both audit pairs.
        /// </summary>
        public Guid Sql(string table, string columns, string values)
        {
            Guid id = Guid.NewGuid();
            using IServiceScope scope = Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<DataContext>().Database.ExecuteSqlRaw(
                $"INSERT INTO {table} (Id, {columns}, Modified, ModifiedBy, Created, CreatedBy) VALUES ('{id.ToString().ToUpperInvariant()}', {values}, GETDATE(), 'test', GETDATE(), 'test')");
            return id;
        }

        public async Task<JsonElement> Get(string url)
        {
            return await Client.GetFromJsonAsync<JsonElement>(url);
        }

        public async Task<Guid> Post(string url, object body)
        {
            HttpResponseMessage response = await Client.PostAsJsonAsync(url, body);
            response.EnsureSuccessStatusCode();
            // Fails the test on any non-success status before the body, the new row's id, is read.
            return await response.Content.ReadFromJsonAsync<Guid>();
        }

        public override async ValueTask DisposeAsync()
        {
            await base.DisposeAsync();
            // Connections left in the pool can keep the file open, so the pools are cleared before
            // the file is deleted.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(_database);
        }
    }
}
