/*
 * Attribute for properties only; it stores a SQL default expression string, such as the GETDATE()
 * and NEWID() used on the base DTOs.
 */
namespace Microsoft.SelfService.Portal.Core.API.Extensions.Dataannotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultValueSqlAttribute : Attribute
    {
        public string DefaultValueSql { get; private set; } = "";

        public DefaultValueSqlAttribute(string defaultValueSql)
        {
            DefaultValueSql = defaultValueSql;
        }
    }
}
