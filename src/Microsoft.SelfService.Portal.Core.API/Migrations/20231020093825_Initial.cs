/*
 * Builds the first relational schema for DataContext. Up creates fifteen tables and then ten
 * foreign-key indexes, and Down drops the same fifteen tables. Up creates every principal table
 * before any table whose foreign key points at it. Down drops each referencing table before the
 * tables it references. Guids and dates are declared with the column type TEXT and booleans with
 * INTEGER, and ids and audit timestamps carry the default SQL expressions NEWID() and GETDATE().
 * Most foreign keys cascade on delete, so removing one row can remove a whole chain, such as a
 * domain's virtual machines, their deployments and those deployments' jobs.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.SelfService.Portal.Core.API.Context;

#nullable disable

namespace Microsoft.SelfService.Portal.Core.API.Migrations;

/// <inheritdoc />
[DbContext(typeof(DataContext))]
[Migration("20231020093825_Initial")]
public partial class Initial : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Domains, Environments, OptionCategories, Runbooks and Services come first because they
        // reference no other table, so later tables can point their foreign keys at them. Every
        // entity table here follows the same audit pattern. Id and the two timestamps have default
        // expressions, while ModifiedBy and CreatedBy are non-nullable with no default, so each
        // insert must supply both names.
        migrationBuilder.CreateTable(
            name: "Domains",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                FQDN = table.Column<string>(type: "TEXT", nullable: true),
                NetBIOS = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Domains", x => x.Id);
            });

        // CloudEnabled is a non-nullable flag stored as INTEGER with no default, so every insert
        // must give it a value.
        migrationBuilder.CreateTable(
            name: "Environments",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                CloudEnabled = table.Column<bool>(type: "INTEGER", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Environments", x => x.Id);
            });

        // A parent category is named only by the ParentCategoryName text rather than by a foreign
        // key. The database therefore does not check that the parent exists or keep it from being
        // deleted.
        migrationBuilder.CreateTable(
            name: "OptionCategories",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                ParentCategoryName = table.Column<string>(type: "TEXT", nullable: true),
                showOrder = table.Column<int>(type: "INTEGER", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_OptionCategories", x => x.Id);
            });

        // Runbooks are referenced by both Events and Jobs with cascading deletes, so deleting a
        // runbook also removes its events and every job that uses it.
        migrationBuilder.CreateTable(
            name: "Runbooks",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                Description = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Runbooks", x => x.Id);
            });

        migrationBuilder.CreateTable(
            name: "Services",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                Description = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Services", x => x.Id);
            });

        // VirtualMachines references Domains, so it is created only after Domains exists.
        migrationBuilder.CreateTable(
            name: "VirtualMachines",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                DomainID = table.Column<Guid>(type: "TEXT", nullable: false),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_VirtualMachines", x => x.Id);
                // DomainID is non-nullable, so each virtual machine belongs to exactly one domain.
                // Deleting that domain cascades to its machines and, through the Deployments and
                // Jobs keys below, to their deployments and jobs.
                table.ForeignKey(
                    name: "FK_VirtualMachines_Domains_DomainID",
                    column: x => x.DomainID,
                    principalTable: "Domains",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // This table pairs environments with domains. Unlike the entity tables it has no Id, and
        // Modified and Created have no default, so inserts must supply both timestamps as well as
        // both names.
        migrationBuilder.CreateTable(
            name: "EnvironmentDomains",
            columns: table => new
            {
                EnvironmentId = table.Column<Guid>(type: "TEXT", nullable: false),
                DomainId = table.Column<Guid>(type: "TEXT", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                // The composite key lets a given environment-domain pair appear only once: linking
                // environment E to domain D a second time fails on insert. EnvironmentId leads the
                // key, so lookups by it use the key itself, while DomainId gets its own index
                // further down.
                table.PrimaryKey("PK_EnvironmentDomains", x => new { x.EnvironmentId, x.DomainId });
                table.ForeignKey(
                    name: "FK_EnvironmentDomains_Domains_DomainId",
                    column: x => x.DomainId,
                    principalTable: "Domains",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
                // Both links cascade, so deleting either the environment or the domain removes the
                // pairing row but leaves the other side intact.
                table.ForeignKey(
                    name: "FK_EnvironmentDomains_Environments_EnvironmentId",
                    column: x => x.EnvironmentId,
                    principalTable: "Environments",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // OptionCategoryId is nullable, so an option may exist without any category.
        migrationBuilder.CreateTable(
            name: "Options",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                OptionType = table.Column<string>(type: "TEXT", nullable: true),
                OptionValue = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                OptionCategoryId = table.Column<Guid>(type: "TEXT", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Options", x => x.Id);
                // No onDelete is passed, so the builder's default of NoAction applies. Deleting a
                // category does not cascade to its options, unlike most links in this schema.
                table.ForeignKey(
                    name: "FK_Options_OptionCategories_OptionCategoryId",
                    column: x => x.OptionCategoryId,
                    principalTable: "OptionCategories",
                    principalColumn: "Id");
            });

        // RunbookId is required, so every event belongs to one runbook. Class, Method and the two
        // RestEndpoint columns are nullable text with no further constraint.
        migrationBuilder.CreateTable(
            name: "Events",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                RunbookId = table.Column<Guid>(type: "TEXT", nullable: false),
                Class = table.Column<string>(type: "TEXT", nullable: true),
                Method = table.Column<string>(type: "TEXT", nullable: true),
                RestEndpointMethod = table.Column<string>(type: "TEXT", nullable: true),
                RestEndpointOperation = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Events", x => x.Id);
                table.ForeignKey(
                    name: "FK_Events_Runbooks_RunbookId",
                    column: x => x.RunbookId,
                    principalTable: "Runbooks",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Each template category must belong to a service and is removed with it by cascade. As
        // with OptionCategories, the parent category is held only as ParentCategoryName text.
        migrationBuilder.CreateTable(
            name: "TemplateCategories",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                ServiceId = table.Column<Guid>(type: "TEXT", nullable: false),
                Name = table.Column<string>(type: "TEXT", nullable: true),
                ParentCategoryName = table.Column<string>(type: "TEXT", nullable: true),
                showOrder = table.Column<int>(type: "INTEGER", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_TemplateCategories", x => x.Id);
                table.ForeignKey(
                    name: "FK_TemplateCategories_Services_ServiceId",
                    column: x => x.ServiceId,
                    principalTable: "Services",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Templates.Name is the only Name column in the schema declared non-nullable.
        // CloudTemplate is a required INTEGER-backed flag with no default.
        migrationBuilder.CreateTable(
            name: "Templates",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                Name = table.Column<string>(type: "TEXT", nullable: false),
                CloudTemplate = table.Column<bool>(type: "INTEGER", nullable: false),
                Version = table.Column<string>(type: "TEXT", nullable: true),
                Description = table.Column<string>(type: "TEXT", nullable: true),
                JSONData = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false),
                TemplateCategoryId = table.Column<Guid>(type: "TEXT", nullable: true)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_Templates", x => x.Id);
                // TemplateCategoryId is nullable and this key uses the default NoAction, so
                // deleting a category does not cascade to the templates that point at it.
                table.ForeignKey(
                    name: "FK_Templates_TemplateCategories_TemplateCategoryId",
                    column: x => x.TemplateCategoryId,
                    principalTable: "TemplateCategories",
                    principalColumn: "Id");
            });

        // Status defaults to the literal 'New', so a group inserted without a status starts as
        // New. Deployments.Status below has no such default.
        migrationBuilder.CreateTable(
            name: "DeploymentGroups",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                TemplateId = table.Column<Guid>(type: "TEXT", nullable: false),
                Status = table.Column<string>(type: "TEXT", nullable: false, defaultValueSql: "'New'"),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_DeploymentGroups", x => x.Id);
                // Deleting a template removes its deployment groups, and the cascade continues
                // into their deployments and those deployments' jobs.
                table.ForeignKey(
                    name: "FK_DeploymentGroups_Templates_TemplateId",
                    column: x => x.TemplateId,
                    principalTable: "Templates",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // This table joins templates to options and holds the per-template Value. Like
        // EnvironmentDomains, its timestamps have no default.
        migrationBuilder.CreateTable(
            name: "TemplateOptions",
            columns: table => new
            {
                TemplateId = table.Column<Guid>(type: "TEXT", nullable: false),
                OptionId = table.Column<Guid>(type: "TEXT", nullable: false),
                Value = table.Column<string>(type: "TEXT", nullable: true),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                // The key is (OptionId, TemplateId), so each option can be set at most once per
                // template. OptionId leads the key, so per-template lookups rely on the separate
                // TemplateId index created below.
                table.PrimaryKey("PK_TemplateOptions", x => new { x.OptionId, x.TemplateId });
                table.ForeignKey(
                    name: "FK_TemplateOptions_Options_OptionId",
                    column: x => x.OptionId,
                    principalTable: "Options",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
                table.ForeignKey(
                    name: "FK_TemplateOptions_Templates_TemplateId",
                    column: x => x.TemplateId,
                    principalTable: "Templates",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Status and JSONData are both non-nullable with no default, so every deployment insert
        // must supply them.
        migrationBuilder.CreateTable(
            name: "Deployments",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                DeploymentGroupId = table.Column<Guid>(type: "TEXT", nullable: false),
                VirtualMachineId = table.Column<Guid>(type: "TEXT", nullable: false),
                Status = table.Column<string>(type: "TEXT", nullable: false),
                JSONData = table.Column<string>(type: "TEXT", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                // The composite key allows one deployment per virtual machine per group. Machine A
                // may appear in groups G1 and G2, but a second (A, G1) row is rejected.
                table.PrimaryKey("PK_Deployments", x => new { x.VirtualMachineId, x.DeploymentGroupId });
                // Id is not the primary key here, yet Jobs points its foreign key at
                // Deployments.Id. This unique constraint gives that foreign key a unique target
                // column, and it also forbids repeated Id values.
                table.UniqueConstraint("AK_Deployments_Id", x => x.Id);
                table.ForeignKey(
                    name: "FK_Deployments_DeploymentGroups_DeploymentGroupId",
                    column: x => x.DeploymentGroupId,
                    principalTable: "DeploymentGroups",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
                // Deployments sit under two cascades, so a row disappears when either its group or
                // its virtual machine is deleted.
                table.ForeignKey(
                    name: "FK_Deployments_VirtualMachines_VirtualMachineId",
                    column: x => x.VirtualMachineId,
                    principalTable: "VirtualMachines",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Jobs references both Deployments and Runbooks, so it must be created after both exist.
        migrationBuilder.CreateTable(
            name: "Jobs",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "TEXT", nullable: false, defaultValueSql: "NEWID()"),
                DeploymentId = table.Column<Guid>(type: "TEXT", nullable: false),
                RunbookId = table.Column<Guid>(type: "TEXT", nullable: false),
                Modified = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                ModifiedBy = table.Column<string>(type: "TEXT", nullable: false),
                Created = table.Column<DateTime>(type: "TEXT", nullable: false, defaultValueSql: "GETDATE()"),
                CreatedBy = table.Column<string>(type: "TEXT", nullable: false)
            },
            constraints: table =>
            {
                // The key allows one job per runbook per deployment. RunbookId leads it, so only
                // DeploymentId needs the separate index below.
                table.PrimaryKey("PK_Jobs", x => new { x.RunbookId, x.DeploymentId });
                // Id here is the alternate key declared on Deployments, not its composite primary
                // key, so a job stores a single Guid to identify its deployment.
                table.ForeignKey(
                    name: "FK_Jobs_Deployments_DeploymentId",
                    column: x => x.DeploymentId,
                    principalTable: "Deployments",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
                table.ForeignKey(
                    name: "FK_Jobs_Runbooks_RunbookId",
                    column: x => x.RunbookId,
                    principalTable: "Runbooks",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Indexes are added only after all tables exist, one per foreign key column that does not
        // already lead a primary key. The four composite-key tables index only their second key
        // column, and each single-key table indexes its one foreign key.
        migrationBuilder.CreateIndex(
            name: "IX_DeploymentGroups_TemplateId",
            table: "DeploymentGroups",
            column: "TemplateId");

        migrationBuilder.CreateIndex(
            name: "IX_Deployments_DeploymentGroupId",
            table: "Deployments",
            column: "DeploymentGroupId");

        migrationBuilder.CreateIndex(
            name: "IX_EnvironmentDomains_DomainId",
            table: "EnvironmentDomains",
            column: "DomainId");

        migrationBuilder.CreateIndex(
            name: "IX_Events_RunbookId",
            table: "Events",
            column: "RunbookId");

        migrationBuilder.CreateIndex(
            name: "IX_Jobs_DeploymentId",
            table: "Jobs",
            column: "DeploymentId");

        migrationBuilder.CreateIndex(
            name: "IX_Options_OptionCategoryId",
            table: "Options",
            column: "OptionCategoryId");

        migrationBuilder.CreateIndex(
            name: "IX_TemplateCategories_ServiceId",
            table: "TemplateCategories",
            column: "ServiceId");

        migrationBuilder.CreateIndex(
            name: "IX_TemplateOptions_TemplateId",
            table: "TemplateOptions",
            column: "TemplateId");

        migrationBuilder.CreateIndex(
            name: "IX_Templates_TemplateCategoryId",
            table: "Templates",
            column: "TemplateCategoryId");

        // The index name keeps the DomainID spelling of the column, matching the foreign key name
        // on VirtualMachines.
        migrationBuilder.CreateIndex(
            name: "IX_VirtualMachines_DomainID",
            table: "VirtualMachines",
            column: "DomainID");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Down drops each referencing table before any table it references, so the link and leaf
        // tables EnvironmentDomains, Events, Jobs and TemplateOptions go first. Dropping a table
        // also drops its indexes, so Down needs no DropIndex calls.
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

        // Deployments is dropped after Jobs, whose foreign key targets its Id, and before
        // DeploymentGroups and VirtualMachines, which it references.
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

        // Templates is dropped after DeploymentGroups and TemplateOptions, which reference it, but
        // before TemplateCategories, which it references.
        migrationBuilder.DropTable(
            name: "Templates");

        migrationBuilder.DropTable(
            name: "Domains");

        migrationBuilder.DropTable(
            name: "TemplateCategories");

        // Services is dropped last because TemplateCategories, its only dependent, is already
        // gone.
        migrationBuilder.DropTable(
            name: "Services");
    }
}
