/*
 * Exercises deployment groups and deployments over HTTP, and the starting of runbooks when a
 * deployment is edited. The runbook tests start a small web app on a loopback port as the
 * orchestrator; it records each POST's path and body and answers with a chosen status.
 * AddDeployment builds the rows a deployment needs, AddEvent links a runbook to the
 * DeploymentController and EditDeploymentById pair, and FireEvent calls the event handler
 * directly.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.SelfService.Portal.Core.API.Events.Interfaces;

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

            // The group was posted with only a template, yet it lists with status New.
            Assert.Equal("New", (await api.Get("/api/DeploymentGroup"))[0].GetProperty("status").GetString());
            Assert.Equal("Web server", (await api.Get($"/api/DeploymentGroup/{id}")).GetProperty("template").GetProperty("name").GetString());

            // The edit answers 204 with no body, so the new status is checked by reading the group
            // again.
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
            // An unknown id is refused with 404 even though the body carries no TemplateId.
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/DeploymentGroup/{Guid.NewGuid()}", new { Status = "Running" })).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/DeploymentGroup/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.GetAsync($"/api/Deployment/{Guid.NewGuid()}")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.DeleteAsync($"/api/Deployment/{Guid.NewGuid()}")).StatusCode);
        }

        // APIHelper's client is static, so every test that fires events (as a DeploymentController does) stays in this class, one at a time.
        [Fact]
        public async Task Editing_a_deployment_starts_its_runbooks_on_the_orchestrator()
        {
            // Each POST the orchestrator receives adds one entry to posts and releases received
            // once.
            ConcurrentQueue<string> posts = new();
            SemaphoreSlim received = new(0);
            await using WebApplication orchestrator = await StartOrchestrator(posts, received, 201);

            // The orchestrator's real address, including the port it was given, becomes the
            // Orchestrator:Url setting.
            await using ApiFactory api = new(orchestrator.Urls.First());
            (Guid id, Guid group, Guid vm) = await AddDeployment(api);
            Guid runbook = await AddEvent(api, "Deploy VM");
            object edit = new { DeploymentGroupId = group, VirtualMachineId = vm, Status = "Deploying", JsonData = "{}" };

            // An edit of an unknown id is refused; Assert.Single below checks that by then only
            // one start had reached the orchestrator.
            Assert.Equal(HttpStatusCode.NotFound, (await api.Client.PutAsJsonAsync($"/api/Deployment/{Guid.NewGuid()}", edit)).StatusCode);
            Assert.Equal(HttpStatusCode.NoContent, (await api.Client.PutAsJsonAsync($"/api/Deployment/{id}", edit)).StatusCode);
            Assert.Equal("Deploying", (await api.Get($"/api/Deployment/{id}")).GetProperty("status").GetString());

            // The start may reach the orchestrator after the PUT has answered, so the test waits
            // for up to ten seconds rather than reading posts straight away.
            Assert.True(await received.WaitAsync(TimeSpan.FromSeconds(10)));
            string post = Assert.Single(posts);
            // A recorded post is the path, a space and the body, so the path must name this
            // runbook and end in Start.
            Assert.StartsWith($"/00000000-0000-0000-0000-000000000000/Runbooks(guid'{runbook}')/Start ", post);
            // The deployment's id travels in the body of the start request.
            Assert.Contains(id.ToString(), post);
        }

        // Events fired at once, outside a request, each start their own runbook with their own deployment's id.
        [Fact]
        public async Task Events_fired_together_start_each_runbook_with_its_own_deployment()
        {
            ConcurrentQueue<string> posts = new();
            await using WebApplication orchestrator = await StartOrchestrator(posts, new SemaphoreSlim(0), 201);
            await using ApiFactory api = new(orchestrator.Urls.First());
            // Ten runbooks, each with its own event row for the same class and method, so a single
            // firing starts all ten.
            for (int i = 0; i < 10; i++)
            {
                await AddEvent(api, "Runbook " + i);
            }

            Guid[] deployments = Enumerable.Range(0, 10).Select(_ => Guid.NewGuid()).ToArray();
            // Task.Run makes the ten firings overlap on the thread pool.
            await Task.WhenAll(deployments.Select(id => Task.Run(() => FireEvent(api, id))));

            // Ten firings times ten runbooks gives 100 posts; all 100 are distinct only if every
            // runbook and deployment pair got its own path and body, with no firing reusing
            // another's deployment id.
            Assert.Equal(100, posts.Distinct().Count());
        }

        // An orchestrator that refuses the start reaches the caller of FireEvent as an exception it can catch.
        [Fact]
        public async Task A_refused_runbook_start_reaches_the_caller()
        {
            ConcurrentQueue<string> posts = new();
            // 503 makes the orchestrator refuse every start.
            await using WebApplication orchestrator = await StartOrchestrator(posts, new SemaphoreSlim(0), 503);
            await using ApiFactory api = new(orchestrator.Urls.First());
            await AddEvent(api, "Deploy VM");

            await Assert.ThrowsAsync<HttpRequestException>(() => FireEvent(api, Guid.NewGuid()));
            // Exactly one POST arrived, so the refused start was tried once.
            Assert.Single(posts);
        }

        // The program's own event handler in a scope of its own, as the edit of a deployment fires it.
        private static async Task FireEvent(ApiFactory api, Guid deployment)
        {
            using IServiceScope scope = api.Services.CreateScope();
            // The class and method match the values AddEvent writes into the Events row.
            await scope.ServiceProvider.GetRequiredService<IEventHandlerInterface>().FireEvent("DeploymentController", "EditDeploymentById", deployment);
        }

        // A runbook, and an event that starts it when a deployment is edited.
        private static async Task<Guid> AddEvent(ApiFactory api, string name)
        {
            // Adding a runbook does not return its id, so it is looked up by name; Single throws
            // if the name is not unique.
            await api.Client.PostAsJsonAsync("/api/Runbook", new { Name = name });
            Guid runbook = (await api.Get("/api/Runbook")).EnumerateArray().Single(r => r.GetProperty("name").GetString() == name).GetProperty("id").GetGuid();
            // RestEndpointOperation 'Start' is the last segment of the path the orchestrator
            // records.
            api.Sql("Events", "RunbookId, Class, Method, RestEndpointOperation", $"'{runbook.ToString().ToUpperInvariant()}', 'DeploymentController', 'EditDeploymentById', 'Start'");
            return runbook;
        }

        // An Orchestrator on a free loopback port: it keeps each POST's path and body, and answers with the given status.
        private static async Task<WebApplication> StartOrchestrator(ConcurrentQueue<string> posts, SemaphoreSlim received, int status)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            // Port 0 lets the system choose a free port; after StartAsync, Urls holds the address
            // actually bound.
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            WebApplication orchestrator = builder.Build();
            // The catch-all route accepts a POST to any path.
            orchestrator.MapPost("/{**path}", async (HttpRequest request) =>
            {
                posts.Enqueue(request.Path + " " + await new StreamReader(request.Body).ReadToEndAsync());
                received.Release();
                return Results.StatusCode(status);
            });
            await orchestrator.StartAsync();
            return orchestrator;
        }

        // A template, a group of it, a domain with a virtual machine, and a deployment of the group to the machine.
        internal static async Task<(Guid Deployment, Guid Group, Guid VirtualMachine)> AddDeployment(ApiFactory api)
        {
            // Templates have no endpoint that writes them, so the row goes in as SQL.
            Guid template = api.Sql("Templates", "Name, CloudTemplate", "'Web server', 0");
            Guid group = await api.Post("/api/DeploymentGroup", new { TemplateId = template });
            Guid domain = await api.Post("/api/Domain", new { Name = "corp" });
            // The domain id is written in uppercase text, the form the posted domain is stored in.
            Guid vm = api.Sql("VirtualMachines", "DomainID, Name", $"'{domain.ToString().ToUpperInvariant()}', 'web01'");
            Guid deployment = await api.Post("/api/Deployment", new { DeploymentGroupId = group, VirtualMachineId = vm, Status = "New", JsonData = "{}" });
            return (deployment, group, vm);
        }
    }
}
