/*
 * Serves domains under api/Domain with create, read, update and delete endpoints, plus nested
 * routes that list a domain's environments or virtual machines and link or unlink a domain and an
 * environment. Domain data goes through IDomainInterface and environment lookups through
 * IEnvironmentInterface. AutoMapper converts between DTOs and DomainModel or
 * EnvironmentDomainsModel. Creation refuses a name the store already reports, and any store call
 * that returns false becomes a 500 with a model-state error.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Add;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Edit;
using Microsoft.SelfService.Portal.Core.API.Dto.Domain.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class DomainController : Controller
    {
        private readonly IDomainInterface _domainInterface;

        private readonly IEnvironmentInterface _environmentInterface;

        private readonly IMapper _mapper;

        /// <summary>
        /// The environment interface is needed only by the link and unlink actions, which must
        /// confirm and load the environment side.
        /// </summary>
        public DomainController(IDomainInterface domainInterface, IEnvironmentInterface environmentInterface, IMapper mapper)
        {
            _domainInterface = domainInterface;

            _environmentInterface = environmentInterface; 

            _mapper = mapper;
        }

        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<DomainModel>))]
        public IActionResult GetDomains()
        {
            // The store's domains are mapped to GetDomainDto items and returned with 200.
            var VM = _mapper.Map<List<GetDomainDto>>(_domainInterface.GetDomains());
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);

        }

        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(DomainModel))]
        [ProducesResponseType(400)]
        public IActionResult GetDomainById(Guid Id)
        {
            // A missing id returns 404 before the domain is loaded.
            if (!_domainInterface.CheckDomainById(Id))
            {
                return NotFound();
            }

            var VM = _mapper.Map<GetDomainDetailsDto>(_domainInterface.GetDomainById(Id));
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);
        }

        [HttpPost]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        public IActionResult AddDomainById([FromBody] AddDomainDto domain)
        {
            // A null body is rejected first, so domain.Name below is never read from a null
            // object.
            if (domain == null)
            {
                return BadRequest(ModelState);
            }

            // A name the store already knows produces 422 rather than 400, so clients can tell a
            // duplicate from a malformed request.
            if (_domainInterface.CheckDomainByName(domain.Name))
            {
                ModelState.AddModelError("", "Domain already exists"); // the "" is just it is not tied to a schema property
                return StatusCode(422, ModelState);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DomainModel domainDb = _mapper.Map<DomainModel>(domain);

            // A false result from the store becomes a 500 with an error not tied to any property.
            if (!_domainInterface.AddDomainById(domainDb))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }

            // The Id is read from the mapped model after the add call, so any value the store sets
            // on it during saving is what the client gets.
            return Ok(domainDb.Id);
        }

        [HttpDelete("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]

        public IActionResult DeleteDomainById(Guid Id)
        {
            if (!_domainInterface.CheckDomainById(Id))
            {
                return NotFound();
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // DeleteDomainById takes the loaded model, so the domain is fetched after the
            // existence check.
            var DomainToDelete = _domainInterface.GetDomainById(Id);

            if (!_domainInterface.DeleteDomainById(DomainToDelete))
            {
                ModelState.AddModelError("", "Something went wrong while deleting");
                return StatusCode(500, ModelState);
            }

            return NoContent();
        }

        [HttpPut("{Id}")]
        [ProducesResponseType(204)]
        [ProducesResponseType(400)]
        [ProducesResponseType(404)]
        public IActionResult EditDomainById(Guid Id, [FromBody] EditDomainDto domain)
        {
            if (domain == null)
            {
                return BadRequest(ModelState);
            }

            // Null body is tested before existence, so an empty body on an unknown id yields 400,
            // not 404.
            if (!_domainInterface.CheckDomainById(Id))
            {
                return NotFound();
            }
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            DomainModel domainModel = _mapper.Map<DomainModel>(domain);

            // The route Id overrides any Id the mapper produced, so only the URL selects the
            // domain to update.
            domainModel.Id = Id;

            if (!_domainInterface.EditDomainById(domainModel))
            {
                ModelState.AddModelError("", "Something went wrong");
                return StatusCode(500, ModelState);
            }

            return NoContent();
        }

        [HttpGet("{Id}/Environments")]
        [ProducesResponseType(200, Type = typeof(DomainModel))]
        [ProducesResponseType(400)]
        public IActionResult GetDomainByIdInEnvironments(Guid Id)
        {
            if (!_domainInterface.CheckDomainById(Id))
            {
                return NotFound();
            }

            // The domain is loaded through GetDomainByIdInEnvironments and mapped to
            // GetDomainEnvironmentDto, a different shape from the plain details read.
            var VM = _mapper.Map<GetDomainEnvironmentDto>(_domainInterface.GetDomainByIdInEnvironments(Id));
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);
        }

        [HttpPost("{DomainId}/Environment/{EnvironmentId}")]//Nested endpoint
        [ProducesResponseType(200, Type = typeof(EnvironmentDomainsModel))]
        [ProducesResponseType(400)]
        public IActionResult LinkDomainByIdToEnvironment(Guid DomainId, Guid EnvironmentId)
        {
            // Each side is checked separately so the 404 text says whether the domain or the
            // environment was missing.
            if (!_domainInterface.CheckDomainById(DomainId))
            {
                return NotFound("Domain with Id was not found");
            }

            if (!_environmentInterface.CheckEnvironmentById(EnvironmentId))
            {
                return NotFound("Environment with Id was not found");
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The join model carries both ids and both loaded entities, each fetched only after
            // its existence check passed.
            EnvironmentDomainsModel EnvironmentDomainsModel = new EnvironmentDomainsModel
            {
                DomainId = DomainId,
                Domain = _domainInterface.GetDomainById(DomainId),
                EnvironmentId = EnvironmentId,
                Environment = _environmentInterface.GetEnvironmentById(EnvironmentId)
            };

            // The built join model goes through the mapper to the same type, and the mapper's
            // result is what the store receives.
            var domainToLink = _mapper.Map<EnvironmentDomainsModel>(EnvironmentDomainsModel);

            if (!_domainInterface.LinkDomainByIdToEnvironment(domainToLink))
            {
                ModelState.AddModelError("", "Something went wrong while saving");
                return StatusCode(500, ModelState);
            }

            // Success returns 200 with a fixed text message rather than the created link.
            return Ok("Successfully created");
        }

        [HttpDelete("{DomainId}/Environment/{EnvironmentId}")]
        [ProducesResponseType(200, Type = typeof(EnvironmentDomainsModel))]
        [ProducesResponseType(400)]
        public IActionResult UnlinkDomainByIdFromEnvironment(Guid DomainId, Guid EnvironmentId)
        {
            // Only the existence of each side is checked; whether the pair is actually linked is
            // left to UnlinkDomainByIdFromEnvironment, whose false result becomes a 500.
            if (!_domainInterface.CheckDomainById(DomainId) || !_environmentInterface.CheckEnvironmentById(EnvironmentId))
            {
                return NotFound("Domain with Id is not linked to Environment");
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The join model is built the same way as for linking but passed to the store without
            // going through the mapper.
            EnvironmentDomainsModel EnvironmentDomainsModel = new EnvironmentDomainsModel
            {
                DomainId = DomainId,
                Domain = _domainInterface.GetDomainById(DomainId),
                EnvironmentId = EnvironmentId,
                Environment = _environmentInterface.GetEnvironmentById(EnvironmentId)
            };

            if (!_domainInterface.UnlinkDomainByIdFromEnvironment(EnvironmentDomainsModel))
            {
                ModelState.AddModelError("", "Something went wrong while deleting");
                return StatusCode(500, ModelState);
            }

            return NoContent();
        }

        [HttpGet("{Id}/VirtualMachines")]
        [ProducesResponseType(200, Type = typeof(DomainModel))]
        [ProducesResponseType(400)]
        public IActionResult GetVirtualMachinesByDomainId(Guid Id)
        {
            if (!_domainInterface.CheckDomainById(Id))
            {
                return NotFound();
            }

            // The domain's virtual machines come from GetVirtualMachinesByDomainId and are mapped
            // to GetDomainVirtualMachineDetailsDto, after a 404 for an unknown domain id.
            var VM = _mapper.Map<GetDomainVirtualMachineDetailsDto>(_domainInterface.GetVirtualMachinesByDomainId(Id));
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            return Ok(VM);
        }

    }
}
