/*
 * Renames each Swagger tag that matches a controller so that it includes the controller's assembly
 * name.
 */
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace CMS.Framework.AspNetCore.Models.Swagger;

/// <summary>
/// 文档默认过滤器
/// </summary>
public class CustomDocumentFilter : IDocumentFilter
{
    /// <inheritdoc />
    public void Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
    {
        foreach (OpenApiTag tag in swaggerDoc.Tags)
        {
            foreach (ApiDescription description in context.ApiDescriptions)
            {
                // The first controller action whose controller route value equals the tag name
                // decides the new name: tag Users from assembly Shop.Api becomes Shop.Api->Users.
                // The loop then stops for that tag, and tags with no match keep their name.
                if (description.ActionDescriptor.RouteValues["controller"] == tag.Name)
                {
                    if (description.ActionDescriptor is ControllerActionDescriptor cad)
                    {
                        string assemblyName = cad.ControllerTypeInfo.Assembly.GetName().Name;
                        tag.Name = (assemblyName ?? "None") + "->" + cad.ControllerName;
                        break;
                    }
                }
            }
        }
    }
}
