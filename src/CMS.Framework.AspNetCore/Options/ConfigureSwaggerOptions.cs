/*
 * Registers one Swagger document for each API version the description provider reports, keyed and
 * titled by its group name and labelled with the version. It then adds CustomDocumentFilter.
 */
using CMS.Framework.AspNetCore.Models.Swagger;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace CMS.Framework.AspNetCore.Options;

/// <summary>
/// 为每个 API 版本配置一个 Swagger 文档
/// </summary>
public class ConfigureSwaggerOptions : IConfigureOptions<SwaggerGenOptions>
{
    private readonly IApiVersionDescriptionProvider provider;

    public ConfigureSwaggerOptions(IApiVersionDescriptionProvider provider)
    {
        this.provider = provider;
    }

    /// <inheritdoc />
    public void Configure(SwaggerGenOptions options)
    {
        foreach (ApiVersionDescription description in provider.ApiVersionDescriptions)
        {
            // The group name becomes the document key, so each versioned group of actions lands in
            // its own document.
            options.SwaggerDoc(description.GroupName, new OpenApiInfo
            {
                Title = description.GroupName,
                Version = description.ApiVersion.ToString()
            });
        }

        // The filter is registered once, outside the loop, and applies to every generated
        // document.
        options.DocumentFilter<CustomDocumentFilter>();
    }
}
