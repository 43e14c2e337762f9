/*
 * Exercises runbooks over HTTP: adding, listing, reading, editing and the refusals of a duplicate
 * name, an id mismatch and an unknown id. It also lists and reads services, which no endpoint adds
 * and which the test therefore inserts as SQL. Adding a runbook answers 200 without its id, so
 * each test reads the id from the list.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.SelfService.Portal.Core.API.Tests
{
    public class RunbookTests
    {
        [Fact]
        public async Task Runbooks_are_added_listed_read_and_edited()
        {
            await using ApiFactory api = new();
            Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsJsonAsync("/api/Runbook", new { Name = "Deploy VM", Description = "Deploys a VM" })).StatusCode);
            JsonElement listed = (await api.Get("/api/Runbook"))[0];
            Guid id = listed.GetProperty("id").GetGuid();
            // The list carries the description as well as the name.
            Assert.Equal("Deploys a VM", listed.GetProperty("description").GetString());

            JsonElement runbook = await api.Get($"/api/Runbook/{id}");
            Assert.Equal("Deploy VM", runbook.GetProperty("name").GetString());
            Assert.Equal("Deploys a VM", runbook.GetProperty("description").GetString());

            // The body's Id must equal the id in the route for the edit to be accepted.
            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.PutAsJsonAsync($"/api/Runbook/{id}", new { Id = id, Name = "Deploy VM", Description = "Deploys a VM and its disks" })).StatusCode);
            Assert.Equal("Deploys a VM and its disks", (await api.Get($"/api/Runbook/{id}")).GetProperty("description").GetString());
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Runbook/{Guid.NewGuid()}")).StatusCode);
        }

        [Fact]
        public async Task A_second_runbook_of_the_same_name_and_an_edit_of_another_id_are_refused()
        {
            await using ApiFactory api = new();
            await api.Client.PostAsJsonAsync("/api/Runbook", new { Name = "Deploy VM" });
            Guid id = (await api.Get("/api/Runbook"))[0].GetProperty("id").GetGuid();

            Assert.Equal((HttpStatusCode)422, (await api.Client.PostAsJsonAsync("/api/Runbook", new { Name = "Deploy VM" })).StatusCode);
            // A body Id that differs from the route id is refused with 400 before anything is
            // looked up.
            Assert.Equal(HttpStatusCode.BadRequest, (await api.Client.PutAsJsonAsync($"/api/Runbook/{id}", new { Id = Guid.NewGuid(), Name = "Other" })).StatusCode);
            Guid unknown = Guid.NewGuid();
            // With matching ids, an id that does not exist gives 404.
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/Runbook/{unknown}", new { Id = unknown, Name = "Other" })).StatusCode);
        }

        [Fact]
        public async Task Services_are_listed_and_read()
        {
            await using ApiFactory api = new();
            // The inserted service is the only row, so it is the first one listed.
            Guid id = api.Sql("Services", "Name, Description", "'Hosting', 'Virtual machines'");

            Assert.Equal(id, (await api.Get("/api/Service"))[0].GetProperty("id").GetGuid());
            Assert.Equal("Hosting", (await api.Get($"/api/Service/{id}")).GetProperty("name").GetString());
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Service/{Guid.NewGuid()}")).StatusCode);
        }
    }
}
