/*
 * Base entity with a Guid key and four audit columns. The C# initializers stamp the local time and
 * the current user's name, or "System", when an object is built. The attributes name the SQL
 * Server defaults NEWID(), GETDATE() and 'System' for the database side.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.SelfService.Portal.Core.API.Extensions.Dataannotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models
{
    public class BaseModel
    {
        /// <summary>
        /// Order 0 keeps the key first. Audit columns use 50 to 53, so derived columns such as 2, 3
        /// and 4 fall between them.
        /// </summary>
        [Column(Order = 0)]
        [DefaultValueSql("NEWID()")]
        public Guid Id { get; set; }
        [Column(Order = 50)]
        [DefaultValueSql("GETDATE()")]
        public DateTime Modified { get; set; } = DateTime.Now;
        [Column(Order = 51)]
        [DefaultValue("System")]
        public string ModifiedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name ?? "System";
        [Column(Order = 52)]
        [DefaultValueSql("GETDATE()")]
        public DateTime Created { get; set; } = DateTime.Now;
        [Column(Order = 53)]
        [DefaultValue("System")]
        public string CreatedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name ?? "System";
    }
}
