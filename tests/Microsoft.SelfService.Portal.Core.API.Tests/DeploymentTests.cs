using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace Microsoft.SelfService.Portal.Core.API.Tests
{
    public class DeploymentTests
    {
        [Fact]
        public async Task Deployment_groups_are_added_as_new_listed_read_with_their_template_edited_and_deleted()
        {
            await using ApiFactory api = new();
            Guid template = api.Sql("Templates", "Name, CloudTemplate", "'Web server', 0");
            Guid id = await api.Post("/api/DeploymentGroup", new { TemplateId = template });

            Assert.Equal("New", (await api.Get("/api/DeploymentGroup"))[0].GetProperty("status").GetString());
            Assert.Equal("Web server", (await api.Get($"/api/DeploymentGroup/{id}")).GetProperty("template").GetProperty("name").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.PutAsJsonAsync($"/api/DeploymentGroup/{id}", new { TemplateId = template, Status = "Running" })).StatusCode);
            Assert.Equal("Running", (await api.Get($"/api/DeploymentGroup/{id}")).GetProperty("status").GetString());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.DeleteAsync($"/api/DeploymentGroup/{id}")).StatusCode);
            Assert.Equal(0, (await api.Get("/api/DeploymentGroup")).GetArrayLength());
        }

        [Fact]
        public async Task Deployments_are_added_listed_read_with_their_machine_and_group_and_deleted()
        {
            await using ApiFactory api = new();
            (Guid id, Guid group, _) = await AddDeployment(api);

            Assert.Equal(id, (await api.Get("/api/Deployment"))[0].GetProperty("id").GetGuid());
            JsonElement deployment = await api.Get($"/api/Deployment/{id}");
            Assert.Equal("web01", deployment.GetProperty("virtualMachine").GetProperty("name").GetString());
            Assert.Equal(group, deployment.GetProperty("deploymentGroup").GetProperty("id").GetGuid());

            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.DeleteAsync($"/api/Deployment/{id}")).StatusCode);
            Assert.Equal(0, (await api.Get("/api/Deployment")).GetArrayLength());
        }

        [Fact]
        public async Task Unknown_deployments_and_groups_are_not_found()
        {
            await using ApiFactory api = new();

            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/DeploymentGroup/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/DeploymentGroup/{Guid.NewGuid()}", new { Status = "Running" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/DeploymentGroup/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Deployment/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/Deployment/{Guid.NewGuid()}")).StatusCode);
        }

        // A template, a group of it, a domain with a virtual machine, and a deployment of the group to the machine.
        internal static async Task<(Guid Deployment, Guid Group, Guid VirtualMachine)> AddDeployment(ApiFactory api)
        {
            Guid template = api.Sql("Templates", "Name, CloudTemplate", "'Web server', 0");
            Guid group = await api.Post("/api/DeploymentGroup", new { TemplateId = template });
            Guid domain = await api.Post("/api/Domain", new { Name = "corp" });
            Guid vm = api.Sql("VirtualMachines", "DomainID, Name", $"'{domain.ToString().ToUpperInvariant()}', 'web01'");
            Guid deployment = await api.Post("/api/Deployment", new { DeploymentGroupId = group, VirtualMachineId = vm, Status = "New", JsonData = "{}" });
            return (deployment, group, vm);
        }
    }
}
