/*
 * Audit columns for junction tables, stamped when an object is built with the local time and the
 * current request user's name, or "System" when there is no request or no name.
 */
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations.Schema;

namespace Microsoft.SelfService.Portal.Core.API.Models
{
    public class BaseJunctionModel
    {
        /// <summary>
        /// Order 50 to 53 keeps these audit columns after the key columns of any derived junction
        /// entity.
        /// </summary>
        [Column(Order = 50)]
        public DateTime Modified { get; set; } = DateTime.Now;
        [Column(Order = 51)]
        public string ModifiedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name ?? "System";
        [Column(Order = 52)]
        public DateTime Created { get; set; } = DateTime.Now;
        [Column(Order = 53)]
        public string CreatedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name ?? "System";
    }
}
