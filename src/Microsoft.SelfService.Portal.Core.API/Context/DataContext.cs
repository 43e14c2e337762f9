using Microsoft.EntityFrameworkCore;
using Microsoft.SelfService.Portal.Core.API.Models;
using System.Reflection;

namespace Microsoft.SelfService.Portal.Core.API.Context
{
    /// <summary>
    /// Entity Framework Core context for the portal. Options come from the caller, so the provider
    /// and connection are not chosen here.
    /// </summary>
    public class DataContext : DbContext
    {
        public DataContext(DbContextOptions<DataContext> options) : base(options)
        {

        }

        /// <summary>
        /// Events
        /// </summary>
        public DbSet<EventModel> Events { get; set; }

        /// <summary>
        /// EnvironmentModel
        /// </summary>
        public DbSet<EnvironmentModel> Environments { get; set; }

        /// <summary>
        /// Environment Pivot
        /// </summary>
        public DbSet<EnvironmentDomainsModel> EnvironmentDomains { get; set; }

        /// <summary>
        /// DomainModel
        /// </summary>
        public DbSet<DomainModel> Domains { get; set; }

        /// <summary>
        /// VirtualMachineModel
        /// </summary>
        public DbSet<VirtualMachineModel> VirtualMachines { get; set; }

        /// <summary>
        /// DeploymentModel
        /// </summary>
        public DbSet<DeploymentModel> Deployments { get; set; }

        /// <summary>
        /// DeploymentGroupModel
        /// </summary>
        public DbSet<DeploymentGroupModel> DeploymentGroups { get; set; }

        /// <summary>
        /// TemplateModel
        /// </summary>
        public DbSet<TemplateModel> Templates { get; set; }

        /// <summary>
        /// TemplateCategoryModel
        /// </summary>
        public DbSet<TemplateCategoryModel> TemplateCategories { get; set; }


        /// <summary>
        /// ServiceModel
        /// </summary>
        public DbSet<ServiceModel> Services { get; set; }
        /// <summary>
        /// TemplateOption Pivot
        /// </summary>
        public DbSet<TemplateOptionModel> TemplateOptions { get; set; }

        /// <summary>
        /// OptionModel
        /// </summary>
        public DbSet<OptionModel> Options { get; set; }

        /// <summary>
        /// OptionCategoryModel
        /// </summary>
        public DbSet<OptionCategoryModel> OptionCategories { get; set; }

        /// <summary>
        /// JobModel
        /// </summary>
        public DbSet<JobModel> Jobs { get; set; }

        /// <summary>
        /// RunbookModel
        /// </summary>
        public DbSet<RunbookModel> Runbooks { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Runs the base configuration first, so the mappings below are applied on top of it.
            base.OnModelCreating(modelBuilder);

            // Multi key constraint for Domain(s) and Environment(s) Pivot Table
            modelBuilder.Entity<EnvironmentDomainsModel>().HasKey(ed => new { ed.EnvironmentId, ed.DomainId });
            // The pair (EnvironmentId, DomainId) is the key, so an environment can be linked to a
            // given domain only once.
            modelBuilder.Entity<EnvironmentDomainsModel>()
                .HasOne(ed => ed.Environment)
                .WithMany(e => e.EnvironmentDomains)
                .HasForeignKey(ed => ed.EnvironmentId);
            modelBuilder.Entity<EnvironmentDomainsModel>()
                .HasOne(ed => ed.Domain)
                .WithMany(d => d.EnvironmentDomains)
                .HasForeignKey(ed => ed.DomainId);

            // Multi key constraint for Template(s) and Option(s) Pivot Table
            modelBuilder.Entity<TemplateOptionModel>().HasKey(to => new { to.OptionId, to.TemplateId});
            // The key order here is OptionId then TemplateId, which is the reverse of the names in
            // the pivot's title.
            modelBuilder.Entity<TemplateOptionModel>()
                .HasOne(to => to.Option)
                .WithMany(o => o.TemplateOptions)
                .HasForeignKey(to => to.OptionId);
            modelBuilder.Entity<TemplateOptionModel>()
                .HasOne(to => to.Template)
                .WithMany(t => t.TemplateOptions)
                .HasForeignKey(to => to.TemplateId);

            // Relationship for TemplateCategory and Service 
            modelBuilder.Entity<TemplateCategoryModel>()
               .HasOne(tc => tc.Service)
               .WithMany(s => s.TemplateCategories)
               .HasForeignKey(tc => tc.ServiceId);

            // Multi key constraint for Deployment and VirtualMachine / LabDeploymentGroup
            modelBuilder.Entity<DeploymentModel>().HasKey(d => new { d.VirtualMachineId, d.DeploymentGroupId });
            // DeploymentModel's primary key is the pair (VirtualMachineId, DeploymentGroupId). As
            // a result, a virtual machine appears at most once per deployment group.
            modelBuilder.Entity<DeploymentModel>()
                .HasOne(d => d.VirtualMachine)
                .WithMany(vm => vm.Deployments)
                .HasForeignKey(d => d.VirtualMachineId);
            modelBuilder.Entity<DeploymentModel>()
                .HasOne(d => d.DeploymentGroup)
                .WithMany(dg => dg.Deployments)
                .HasForeignKey(d => d.DeploymentGroupId);

            // Relationship for LabDeploymentGroup and Template
            modelBuilder.Entity<DeploymentGroupModel>()
                .HasOne(dg => dg.Template)
                .WithMany(t => t.DeploymentGroups)
                .HasForeignKey(dg => dg.TemplateId);

            // Multi key constraint for Job and Deployment / Runbook
            modelBuilder.Entity<JobModel>().HasKey(j => new { j.RunbookId, j.DeploymentId });
            // The Deployment side uses Id as the principal key, not the composite primary key. EF
            // Core therefore treats Id as an alternate key, so Id must be unique across
            // deployments.
            modelBuilder.Entity<JobModel>()
                .HasOne(j => j.Deployment)
                .WithMany(d => d.Jobs)
                .HasPrincipalKey(d => d.Id)
                .HasForeignKey(j => j.DeploymentId);
            // Jobs are keyed by (RunbookId, DeploymentId), so a runbook can have only one job per
            // deployment.
            modelBuilder.Entity<JobModel>()
                .HasOne(j => j.Runbook)
                .WithMany(r => r.Jobs)
                .HasPrincipalKey(r => r.Id)
                .HasForeignKey(j => j.RunbookId);

            // Relationship for Events and Runbook
            modelBuilder.Entity<EventModel>()
                .HasOne(e => e.Runbook)
                .WithMany(r => r.Events)
                .HasPrincipalKey(e => e.Id)
                .HasForeignKey(r => r.RunbookId);

            // Add default value constraints
            OnModelCreatingAddDefaultSqlValues(modelBuilder);
        }

        /// <summary>
        /// Private method to traverse all classes in this assembly to find the custom attribute "DefaultValueSqlAttribute"
        /// and because of entity framwork core of default SQL Value constraints is not working with those custom attributes
        /// </summary>
        /// <param name="modelBuilder"></param>
        private void OnModelCreatingAddDefaultSqlValues(ModelBuilder modelBuilder)
        {
            // The Assembly name: Microsoft.SelfService.Portal.Core.API
            string assemblyName = "Microsoft.SelfService.Portal.Core.API";
            // The comparison uses exact namespace equality, so model types in nested namespaces
            // are not scanned.
            string nameSpace = "Microsoft.SelfService.Portal.Core.API.Models";

            // The assembly is loaded by name at model build time, so renaming the assembly breaks
            // this lookup.
            Assembly assembly = Assembly.Load(assemblyName);
            List<Type> model = assembly.GetTypes().Where(p => p.Namespace == nameSpace).ToList();

            // PropertyInfo of all DbContext classes, but filter to all classes with the name "DbSet" included
            List<PropertyInfo> dataContextClassesFiltered = typeof(DataContext).GetProperties().Where(p => p.PropertyType.Name.ToLower().Contains("dbset")).ToList();
            
            // Create a list to setup the filtered PropertyInfo of all classes with the name "DbSet" included for easing
            List<Type> dataContextClasses = new List<Type>();
            foreach (PropertyInfo item in dataContextClassesFiltered)
            {
                // Every filtered property must be generic; for DbSet<T>, argument 0 is the entity
                // type T.
                dataContextClasses.Add(item.PropertyType.GetGenericArguments()[0]);
            }

            // Only types that derive from BaseModel and are exposed as a DbSet receive SQL
            // defaults. A model type without a DbSet is skipped even if its properties carry the
            // attribute.
            foreach (Type i in model)
            {
                // all classes which is part of the class "BaseModel", because that is a base class declared in all classes
                // classes is allowed and also exists in the DataContext as class
                // .Name != "BaseModel" ... that is needed because of the class "BaseModel" also exists in the DataContext class
                if (typeof(BaseModel).IsAssignableFrom(i) && i.Name != "BaseModel" && dataContextClasses.Contains(i))
                {
                    // GetProperties() returns public instance properties, including inherited
                    // ones. Attributes declared on BaseModel properties therefore apply to every
                    // entity.
                    List<PropertyInfo> myProperties = i.GetProperties().ToList();

                    foreach (PropertyInfo item in myProperties)
                    {
                        Extensions.Dataannotations.DefaultValueSqlAttribute? sqldefaultvalue = item.GetCustomAttribute<Extensions.Dataannotations.DefaultValueSqlAttribute>();
                        if (sqldefaultvalue != null)
                        {
                            // The property is resolved by name, so it must be a mapped property of
                            // the entity. The database applies the SQL expression only when an
                            // insert omits the column.
                            modelBuilder.Entity(i)
                             .Property(item.Name)
                             .HasDefaultValueSql(sqldefaultvalue.DefaultValueSql);
                        }
                    }
                }
            }
        }
    }
}
