using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Microsoft.SelfService.Portal.Core.API.Migrations;

/// <inheritdoc />
public partial class Initial : Migration
{
    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "EnvironmentDomains");

        migrationBuilder.DropTable(
            name: "Events");

        migrationBuilder.DropTable(
            name: "Jobs");

        migrationBuilder.DropTable(
            name: "TemplateOptions");

        migrationBuilder.DropTable(
            name: "Environments");

        migrationBuilder.DropTable(
            name: "Deployments");

        migrationBuilder.DropTable(
            name: "Runbooks");

        migrationBuilder.DropTable(
            name: "Options");

        migrationBuilder.DropTable(
            name: "DeploymentGroups");

        migrationBuilder.DropTable(
            name: "VirtualMachines");

        migrationBuilder.DropTable(
            name: "OptionCategories");

        migrationBuilder.DropTable(
            name: "Templates");

        migrationBuilder.DropTable(
            name: "Domains");

        migrationBuilder.DropTable(
            name: "TemplateCategories");

        migrationBuilder.DropTable(
            name: "Services");
    }
}
