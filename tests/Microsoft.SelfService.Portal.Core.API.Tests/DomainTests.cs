/*
 * Exercises domains over HTTP: adding, reading, listing, editing and deleting them, refusing
 * duplicate names and unknown ids, linking and unlinking environments, and listing virtual
 * machines by domain. One test also reads a domain through IDomainInterface and maps it with
 * IMapper outside any request.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;

namespace Microsoft.SelfService.Portal.Core.API.Tests
{
    public class DomainTests
    {
        [Fact]
        public async Task Domains_are_added_read_listed_edited_and_deleted()
        {
            await using ApiFactory api = new();
            Guid id = await api.Post("/api/Domain", new { Name = "corp", FQDN = "corp.example", NetBIOS = "CORP" });

            JsonElement domain = await api.Get($"/api/Domain/{id}");
            Assert.Equal("corp.example", domain.GetProperty("fqdn").GetString());
            // The sign-in handler names every request after the account running the process, so
            // that name is stored as CreatedBy.
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, domain.GetProperty("createdBy").GetString());
            Assert.Equal(id, (await api.Get("/api/Domain"))[0].GetProperty("id").GetGuid());

            // The edit answers 204 without a body; the read that follows confirms the new name.
            HttpResponseMessage edit = await api.Client.PutAsJsonAsync($"/api/Domain/{id}", new { Name = "corp2", FQDN = "corp2.example", NetBIOS = "CORP2" });
            Assert.Equal(HttpStatusCode.NoContent, edit.StatusCode);
            Assert.Equal("corp2", (await api.Get($"/api/Domain/{id}")).GetProperty("name").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.DeleteAsync($"/api/Domain/{id}")).StatusCode);
            Assert.Equal(0, (await api.Get("/api/Domain")).GetArrayLength());
        }

        [Fact]
        public async Task A_second_domain_of_the_same_name_and_an_unknown_id_are_refused()
        {
            await using ApiFactory api = new();
            await api.Post("/api/Domain", new { Name = "corp" });

            // A second domain of the same name is refused with 422 Unprocessable Entity.
            Assert.Equal((HttpStatusCode)422, (await api.Client.PostAsJsonAsync("/api/Domain", new { Name = "corp" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Domain/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/Domain/{Guid.NewGuid()}", new { Name = "x" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/Domain/{Guid.NewGuid()}")).StatusCode);
        }

        [Fact]
        public async Task A_linked_domain_shows_its_environment_until_it_is_unlinked()
        {
            await using ApiFactory api = new();
            Guid domain = await api.Post("/api/Domain", new { Name = "corp" });
            await api.Client.PostAsJsonAsync("/api/Environment", new { Name = "Production" });
            Guid environment = (await api.Get("/api/Environment"))[0].GetProperty("id").GetGuid();

            // Linking answers 200, not 201 or 204.
            Assert.Equal(HttpStatusCode.OK, (await api.Client.PostAsync($"/api/Domain/{domain}/Environment/{environment}", null)).StatusCode);
            // The links come wrapped in an environmentDomains array, each link carrying its
            // environment.
            JsonElement links = (await api.Get($"/api/Domain/{domain}/Environments")).GetProperty("environmentDomains");
            Assert.Equal("Production", links[0].GetProperty("environment").GetProperty("name").GetString());
            using (IServiceScope scope = api.Services.CreateScope())
            {
                // Read and mapped outside a request too, as background work would.
                DomainModel read = scope.ServiceProvider.GetRequiredService<IDomainInterface>().GetDomainByIdInEnvironments(domain);
                // Single passes only if the link came back with the domain read in this scope and
                // survived the mapping.
                Assert.Single(scope.ServiceProvider.GetRequiredService<IMapper>().Map<GetDomainEnvironmentDto>(read).EnvironmentDomains!);
            }

            // Unlinking an environment the domain is not linked to gives 404.
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/Domain/{domain}/Environment/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.DeleteAsync($"/api/Domain/{domain}/Environment/{environment}")).StatusCode);
            // After unlinking, the domain still reads, with an empty list of links.
            Assert.Equal(0, (await api.Get($"/api/Domain/{domain}/Environments")).GetProperty("environmentDomains").GetArrayLength());
        }

        [Fact]
        public async Task Virtual_machines_are_listed_read_with_their_domain_and_listed_by_domain()
        {
            await using ApiFactory api = new();
            Guid domain = await api.Post("/api/Domain", new { Name = "corp" });
            // No endpoint adds virtual machines, so the row goes in as SQL under the domain's
            // uppercase id.
            Guid vm = api.Sql("VirtualMachines", "DomainID, Name", $"'{domain.ToString().ToUpperInvariant()}', 'web01'");

            Assert.Equal("web01", (await api.Get("/api/VirtualMachine"))[0].GetProperty("name").GetString());
            // A single virtual machine is read with its domain included.
            Assert.Equal("corp", (await api.Get($"/api/VirtualMachine/{vm}")).GetProperty("domain").GetProperty("name").GetString());
            Assert.Equal(vm, (await api.Get($"/api/Domain/{domain}/VirtualMachines")).GetProperty("virtualMachines")[0].GetProperty("id").GetGuid());
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/VirtualMachine/{Guid.NewGuid()}")).StatusCode);
        }
    }
}
