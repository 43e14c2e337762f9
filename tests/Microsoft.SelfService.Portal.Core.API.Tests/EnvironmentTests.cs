/*
 * Exercises environments over HTTP: adding, reading, listing, editing, deleting and refusing
 * duplicates or unknown ids, then the domains linked to an environment and the templates that fit
 * one. Adding an environment returns no id, so each test reads it from the list, whose first entry
 * is the only one in a fresh database.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.SelfService.Portal.Core.API.Tests
{
    public class EnvironmentTests
    {
        [Fact]
        public async Task Environments_are_added_read_listed_edited_and_deleted()
        {
            await using ApiFactory api = new();
            // The add answers 200 rather than returning the new id.
            Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "Test" })).StatusCode);
            Guid id = (await api.Get("/api/Environment"))[0].GetProperty("id").GetGuid();
            Assert.Equal("Test", (await api.Get($"/api/Environment/{id}")).GetProperty("name").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.PutAsJsonAsync($"/api/Environment/{id}", new { Name = "Acceptance" })).StatusCode);
            Assert.Equal("Acceptance", (await api.Get($"/api/Environment/{id}")).GetProperty("name").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.DeleteAsync($"/api/Environment/{id}")).StatusCode);
            Assert.Equal(0, (await api.Get("/api/Environment")).GetArrayLength());
        }

        [Fact]
        public async Task A_second_environment_of_the_same_name_and_an_unknown_id_are_refused()
        {
            await using ApiFactory api = new();
            await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "Test" });

            // A repeated name is refused with 422.
            Assert.Equal((HttpStatusCode)422, (await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "Test" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Environment/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/Environment/{Guid.NewGuid()}", new { Name = "x" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/Environment/{Guid.NewGuid()}")).StatusCode);
        }

        [Fact]
        public async Task An_environment_lists_its_linked_domains()
        {
            await using ApiFactory api = new();
            await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "Production" });
            Guid environment = (await api.Get("/api/Environment"))[0].GetProperty("id").GetGuid();
            foreach (string name in new[] { "corp", "lab" })
            {
                Guid domain = await api.Post("/api/Domain", new { Name = name });
                // Each domain is linked to the same environment.
                await api.Client.PostAsync($"/api/Domain/{domain}/Environment/{environment}", null);
            }

            JsonElement links = (await api.Get($"/api/Environment/{environment}/Domains")).GetProperty("environmentDomains");
            // The endpoint's order is not part of the check, so the names are sorted before
            // comparing.
            Assert.Equal(new[] { "corp", "lab" }, links.EnumerateArray().Select(l => l.GetProperty("domain").GetProperty("name").GetString()).Order());
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Environment/{Guid.NewGuid()}/Domains")).StatusCode);
        }

        [Fact]
        public async Task Templates_are_listed_read_and_fitted_to_an_environment()
        {
            await using ApiFactory api = new();
            // Version is given here but left out of the second template.
            Guid onPremise = api.Sql("Templates", "Name, CloudTemplate, Version", "'Web server', 0, '1.0'");
            api.Sql("Templates", "Name, CloudTemplate", "'Cloud web server', 1");
            await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "On premise" });
            Guid environment = (await api.Get("/api/Environment"))[0].GetProperty("id").GetGuid();

            // Both templates are listed whatever their CloudTemplate value.
            Assert.Equal(2, (await api.Get("/api/Template")).GetArrayLength());
            Assert.Equal("1.0", (await api.Get($"/api/Template/{onPremise}")).GetProperty("version").GetString());
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Template/{Guid.NewGuid()}")).StatusCode);

            JsonElement fitting = await api.Get($"/api/Environment/{environment}/Templates");
            // Of the two templates, only the one inserted with CloudTemplate 0 is expected to fit
            // the environment named On premise.
            Assert.Equal(onPremise, Assert.Single(fitting.EnumerateArray()).GetProperty("id").GetGuid());
        }
    }
}
