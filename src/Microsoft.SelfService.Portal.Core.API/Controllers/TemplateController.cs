/*
 * Serves templates read-only under api/Template, with ITemplateInterface providing the data and
 * AutoMapper shaping it. The list route returns GetTemplateDto items, and the single-item route
 * returns one template by Guid as GetTemplateDetailsDto. That details DTO is the same type
 * EnvironmentController returns for the templates available to an environment.
 */
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.SelfService.Portal.Core.API.Dto.Template.Get;
using Microsoft.SelfService.Portal.Core.API.Interfaces;
using Microsoft.SelfService.Portal.Core.API.Models;
using System;
using System.Collections.Generic;

namespace Microsoft.SelfService.Portal.Core.API.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TemplateController : Controller
    {
        private readonly ITemplateInterface _templateInterface;
        private readonly IMapper _mapper;
        public TemplateController(ITemplateInterface templateInterface, IMapper mapper)
        {
            _templateInterface = templateInterface;
            _mapper = mapper;
        }
        /// <summary>
        /// Gets all Template
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [ProducesResponseType(200, Type = typeof(IEnumerable<TemplateModel>))]
        public IActionResult GetTemplates()
        {
            // The list maps to GetTemplateDto, a different DTO from the single-item route, so list
            // and detail responses can differ in shape.
            var templates = _mapper.Map<List<GetTemplateDto>>(_templateInterface.GetTemplates());
            if (!ModelState.IsValid)
                return BadRequest(ModelState);
            return Ok(templates);
        }

        /// <summary>
        /// Gets a specific template by ID
        /// </summary>
        /// <returns></returns>
        [HttpGet("{Id}")]
        [ProducesResponseType(200, Type = typeof(TemplateModel))]
        public IActionResult GetTemplateById(Guid Id)
        {
            // Existence is tested first, so an unknown Guid gives 404 without calling
            // GetTemplateById.
            if (!_templateInterface.CheckTemplateById(Id))
                return NotFound();
            var templates = _mapper.Map<GetTemplateDetailsDto>(_templateInterface.GetTemplateById(Id));

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            return Ok(templates);

        }
    }
}
