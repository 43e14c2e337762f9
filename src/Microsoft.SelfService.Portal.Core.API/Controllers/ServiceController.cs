/*
 * Provides read-only access to services under api/Service: one action lists every service and one
 * returns a single service by Guid. Both read through IServiceInterface and map the results with
 * AutoMapper into GetServiceDto or GetServiceDetailsDto. The constructor takes the mapper first
 * and then the interface, both supplied by dependency injection.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Service.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ServiceController : Controller
    {
        private readonly IMapper _mapper;
        private readonly IServiceInterface _serviceInterface;
        public ServiceController(IMapper mapper, IServiceInterface serviceInterface)
        {
            _mapper = mapper;
            _serviceInterface = serviceInterface;
        }
        /// <summary>
        /// Gets all Service
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<ServiceModel>))]
        public IActionResult GetServices()
        {
            var services = _mapper.Map<List<GetServiceDto>>(_serviceInterface.GetServices());
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(services);
        }

        /// <summary>
        /// Gets a specific service by ID
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(ServiceModel))]
        public IActionResult GetServiceById(Guid Id)
        {
            // An id the interface does not recognise returns 404. Only then is GetServiceById
            // called and its result mapped to the details DTO.
            if (!_serviceInterface.CheckServiceById(Id))
                return NotFound();
            var services = _mapper.Map<GetServiceDetailsDto>(_serviceInterface.GetServiceById(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(services);
        }
    }
}
