/*
 * Base class for detail DTOs that adds audit fields on top of BaseDto's Id. When an object is
 * constructed, the timestamps default to local time and the user fields default to the signed-in
 * request user.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.SelfService.Portal.Core.API.Extensions.Dataannotations;
using System.ComponentModel;

namespace Microsoft.SelfService.Portal.Core.API.Dto
{
    public class BaseDetailsDto : BaseDto
    {
        /// <summary>
        /// The audit columns use orders 50 to 53, above every order number the derived DTOs use, so
        /// they sort after them.
        /// </summary>
        [Column(Order = 50)]
        [DefaultValueSql("GETDATE()")]
        public DateTime Modified { get; set; } = DateTime.Now;

        [Column(Order = 51)]
        [DefaultValue("EXAMPLEDOM\\portaluser")]
        public string? ModifiedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name;

        [Column(Order = 52)]
        [DefaultValueSql("GETDATE()")]
        public DateTime Created { get; set; } = DateTime.Now;

        [Column(Order = 53)]
        [DefaultValue("EXAMPLEDOM\\portaluser")]
        public string? CreatedBy { get; set; } = new HttpContextAccessor().HttpContext?.User.Identity?.Name;
    }
}
