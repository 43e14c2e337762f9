/*
 * Exposes runbook records under api/Runbook for listing, lookup by id, creation and update, with
 * IRunbookInterface doing all storage access and AutoMapper converting between RunbookModel and
 * the Runbook DTOs. Each write action runs its guards in a fixed order: null body, then a name or
 * id check, then existence, then model validation. Only after that does it map and call the
 * interface, whose false result becomes a 500. This controller has no delete route.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Runbook.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Runbook.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Environment.Get;
using Microsoft.SelfService.Portal.Core.API.Dto.Template.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class RunbookController : Controller
    {
        private readonly IRunbookInterface _runbookInterface;
        private readonly IMapper _mapper;
        public RunbookController(IRunbookInterface runbookInterface, IMapper mapper)
        {
            _runbookInterface = runbookInterface;
            _mapper = mapper;
        }
        /// <summary>
        /// Gets all Runbook
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<RunbookModel>))]
        public IActionResult GetRunbooks()
        {
            // The full set from GetRunbooks is mapped in one call to GetRunbookDto items and
            // returned with 200; no filtering or paging happens here.
            var runbook = _mapper.Map<List<GetRunbookDto>>(_runbookInterface.GetRunbooks());
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(runbook);
        }

        /// <summary>
        /// Gets a specific runbook by ID
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(RunbookModel))]
        [ProducesResponseType(400)]
        public IActionResult GetRunbookById(Guid Id)
        {
            // The 404 for an unknown id comes before the fetch, so GetRunbookById is only reached
            // for ids the interface reports as present.
            if (!_runbookInterface.CheckRunbookById(Id))
                return NotFound();
            var runbooks = _mapper.Map<GetRunbookDetailsDto>(_runbookInterface.GetRunbookById(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(runbooks);

        }

        /// <summary>
        /// Creates a Runbook
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        public IActionResult AddRunbookById([FromBody]AddRunbookDto runbook)
        {
            if (runbook == null)
                return BadRequest(ModelState);

            // Duplicate names are refused with 422 and an error under the empty model key, checked
            // before any mapping or write.
            if (_runbookInterface.CheckRunbookByName(runbook.Name))
            {
                ModelState.AddModelError("", "Runbook already exists");
                return StatusCode(422, ModelState);
            }
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var runbookMapper = _mapper.Map<RunbookModel>(runbook);

            // A false return from AddRunbookById is surfaced as 500; success answers 200 with a
            // text message.
            if (!_runbookInterface.AddRunbookById(runbookMapper))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }

            return Ok("Successfully created");
        }

        /// <summary>
        /// Updates a runbook by its ID
        /// </summary>
        /// <returns></returns>
        [HttpPut("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult EditRunbookById(Guid Id, [FromBody]GetRunbookDetailsDto runbook)
        {
            if (runbook == null)
                return BadRequest(ModelState);

            // The update body is a GetRunbookDetailsDto carrying its own Id, which must equal the
            // route Id: PUT api/Runbook/{A} with body Id B returns 400 before the existence check
            // runs.
            if (Id != runbook.Id)
                return BadRequest(ModelState);

            if (!_runbookInterface.CheckRunbookById(Id))
                return NotFound();

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // Because the ids were matched above, the Id carried into the mapped RunbookModel
            // equals the route Id, and that Id selects the record EditRunbookById updates.
            var runbookMapper = _mapper.Map<RunbookModel>(runbook);
            if (!_runbookInterface.EditRunbookById(runbookMapper))
            {
                ModelState.AddModelError("", "Something went wrong");
                return StatusCode(500, ModelState);
            }
            return NoContent();
        }
    }
}
