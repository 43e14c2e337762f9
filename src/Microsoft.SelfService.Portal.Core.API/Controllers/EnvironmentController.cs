/*
 * Exposes environment records over HTTP, handing every lookup, existence check and write to the
 * injected IEnvironmentInterface and using AutoMapper to convert between EnvironmentModel and the
 * request and response DTOs. Read actions map interface results into Get DTOs. Write actions first
 * check existence or name uniqueness, then map the incoming DTO to an EnvironmentModel. A false
 * result from the interface becomes a 500 carrying a ModelState error.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Template.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix, so every
    /// route below is rooted at api/Environment.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class EnvironmentController : Controller
    {
        private readonly IEnvironmentInterface _environmentInterface;
        private readonly IMapper _mapper;
        public EnvironmentController(IEnvironmentInterface environmentInterface, IMapper mapper)
        {
            _environmentInterface = environmentInterface;
            _mapper = mapper;
        }
        /// <summary>
        /// Gets all Environments
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<EnvironmentModel>))]
        public IActionResult GetEnvironments()
        {
            // The whole interface result is mapped in one call to a list of GetEnvironmentDto, so
            // the response shape comes from the mapping to that DTO and not from EnvironmentModel
            // itself.
            var environments = _mapper.Map<List<GetEnvironmentDto>>(_environmentInterface.GetEnvironments());
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(environments);
        }

        /// <summary>
        /// Gets a specific environment by ID
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(EnvironmentModel))]
        [ProducesResponseType(400)]
        public IActionResult GetEnvironmentByID(Guid Id)
        {
            // Existence is checked before fetching, so an unknown Guid returns 404 and
            // GetEnvironmentById is only called for ids the interface reports as present.
            if (!_environmentInterface.CheckEnvironmentById(Id))
                return NotFound();
            var environments = _mapper.Map<GetEnvironmentDetailsDto>(_environmentInterface.GetEnvironmentById(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(environments);

        }

        /// <summary>
        /// Creates a Environment
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        public IActionResult AddEnvironmentById([FromBody]AddEnvironmentDto environment)
        {
            // A body that did not bind arrives as null and is rejected with 400 before any data
            // access.
            if (environment == null)
                return BadRequest(ModelState);

            // Names must be unique: if the interface already holds an environment with this Name,
            // the request stops with 422 and an error under the empty model key, before validation
            // or mapping run.
            if (_environmentInterface.CheckEnvironmentByName(environment.Name))
            {
                ModelState.AddModelError("", "Domain already exists");
                return StatusCode(422, ModelState);
            }
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var environmentMapper = _mapper.Map<EnvironmentModel>(environment);

            // AddEnvironmentById receives the mapped model, and a false return is treated as a
            // failed save and reported as 500.
            if (!_environmentInterface.AddEnvironmentById(environmentMapper))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }

            // On success the response is 200 with a plain text message rather than the created
            // record or its id.
            return Ok("Successfully created");
        }

        /// <summary>
        /// Deletes a specific environment by ID
        /// </summary>
        /// <returns></returns>
        [HttpDelete("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult DeleteEnvironmentById(Guid Id)
        {
            // The 404 check comes before the fetch, so environmentToDelete is only loaded for an
            // id the interface reports as present.
            if (!_environmentInterface.CheckEnvironmentById(Id))
                return NotFound();

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var environmentToDelete = _environmentInterface.GetEnvironmentById(Id);

            // Deletion is given the loaded model rather than the Guid; success returns 204 with no
            // body.
            if (!_environmentInterface.DeleteEnvironmentById(environmentToDelete))
            {
                ModelState.AddModelError("", "Something went wrong while deleting");
                return StatusCode(500, ModelState);
            }

            return NoContent();
        }

        /// <summary>
        /// Updates a environment by its ID
        /// </summary>
        /// <returns></returns>
        [HttpPut("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult EditEnvironmentById(Guid Id, [FromBody]EditEnvironmentDto environment)
        {
            if (environment == null)
                return BadRequest(ModelState);

            // The body is null-checked before existence, so a missing body on an unknown id yields
            // 400, not 404.
            if (!_environmentInterface.CheckEnvironmentById(Id))
                return NotFound();

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var environmentMapper = _mapper.Map<EnvironmentModel>(environment);
            // The route Id is assigned to the mapped model, making the URL the source of which
            // environment EditEnvironmentById updates: PUT api/Environment/{A} always targets A.
            environmentMapper.Id = Id;
            if (!_environmentInterface.EditEnvironmentById(environmentMapper))
            {
                ModelState.AddModelError("", "Something went wrong");
                return StatusCode(500, ModelState);
            }
            return NoContent();
        }

        /// <summary>
        /// Gets a Domain by an environment id
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}/Domains")]
        [ProducesResponseType(200, Type = typeof(EnvironmentModel))]
        [ProducesResponseType(400)]
        public IActionResult GetLinkedDomainsByEnvironmentId(Guid Id)
        {
            if (!_environmentInterface.CheckEnvironmentById(Id))
                return NotFound();
            // The linked domains are mapped to a single GetEnvironmentDomainDto rather than to a
            // list, and the existence check above guarantees the id is known before this call.
            var environments = _mapper.Map<GetEnvironmentDomainDto>(_environmentInterface.GetLinkedDomainsByEnvironmentId(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(environments);
        }

        /// <summary>
        /// Gets a Template by an environment id
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}/Templates")]
        [ProducesResponseType(200, Type = typeof(IEnumerable<TemplateModel>))]
        public IActionResult GetAvailableTemplatesByEnvironmentId(Guid Id)
        {
            // No existence check is made on this route, so an unknown Id is passed straight to
            // GetAvailableTemplatesByEnvironmentId and whatever it returns is mapped to a list of
            // GetTemplateDetailsDto and sent with 200.
            var templates = _mapper.Map<List<GetTemplateDetailsDto>>(_environmentInterface.GetAvailableTemplatesByEnvironmentId(Id));
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(templates);
        }
    }
}
