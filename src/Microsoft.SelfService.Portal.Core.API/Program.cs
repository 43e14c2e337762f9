/*
 * Configures and starts the web API: it registers controllers, the SQLite-backed DataContext, a
 * default sign-in scheme and one repository per interface, then applies migrations before serving
 * requests. Repositories are scoped, so all repositories used in one request share that request's
 * single DataContext.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Context;
using Microsoft.SelfService.Portal.Core.API.Events;
using Microsoft.SelfService.Portal.Core.API.Events.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Helper;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Repository;
using Microsoft.SelfService.Portal.Core.API.Stubs;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers()
    .AddJsonOptions(options => options.JsonSerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles);
builder.Services.AddHttpContextAccessor();
builder.Services.AddAutoMapper(typeof(MappingProfilesHelper));
builder.Services.AddDbContext<DataContext>(options => options
    .UseSqlite(builder.Configuration.GetConnectionString("DefaultConnection"))
    .AddInterceptors(new SqlServerFunctions()));
// Making this scheme the default means every request is authenticated by it without controllers
// naming a scheme.
builder.Services.AddAuthentication(WindowsSignIn.Scheme)
    .AddScheme<AuthenticationSchemeOptions, WindowsSignIn>(WindowsSignIn.Scheme, null);

builder.Services.AddScoped<IDomainInterface, DomainRepository>();
builder.Services.AddScoped<IEnvironmentInterface, EnvironmentRepository>();
builder.Services.AddScoped<IRunbookInterface, RunbookRepository>();
builder.Services.AddScoped<IServiceInterface, ServiceRepository>();
builder.Services.AddScoped<ITemplateInterface, TemplateRepository>();
builder.Services.AddScoped<IVirtualMachineInterface, VirtualMachineRepository>();
builder.Services.AddScoped<IJobInterface, JobRepository>();
builder.Services.AddScoped<IDeploymentInterface, DeploymentRepository>();
builder.Services.AddScoped<IDeploymentGroupInterface, DeploymentGroupRepository>();
builder.Services.AddScoped<IEventHandlerInterface, AbstractEventHandler>();

var app = builder.Build();

using (var scope = app.Services.CreateScope())
{
    // DataContext is scoped, so a temporary scope resolves it and is disposed after pending
    // migrations are applied; the app serves requests only after this finishes.
    scope.ServiceProvider.GetRequiredService<DataContext>().Database.Migrate();
}

app.UseAuthentication();
app.MapControllers();
app.Run();
