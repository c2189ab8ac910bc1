/*
 * Wires the framework's error and exception middlewares and a versioned Swagger setup into the
 * request pipeline. The Swagger method reads API version descriptions from the root service
 * provider. It therefore only works after API versioning and the versioned API explorer are
 * registered, for example through AddCoreApiVersioning; otherwise GetRequiredService throws.
 */
using CMS.Framework.AspNetCore.Middlewares;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace Microsoft.AspNetCore.Builder;

public static class ApplicationBuilderExtensions
{
    /// <summary>
    /// 注册 Framework的ErrorMonitor中间件
    /// </summary>
    /// <param name="appBuilder"></param>
    /// <returns></returns>
    public static IApplicationBuilder UseErrorMonitor(this IApplicationBuilder appBuilder)
    {
        return appBuilder.UseMiddleware<ErrorMonitorMiddleware>();
    }

    /// <summary>
    /// 注册 Framework的 ExceptionMonitor 中间件
    /// </summary>
    /// <param name="appBuilder"></param>
    /// <returns></returns>
    public static IApplicationBuilder UseExceptionMonitor(this IApplicationBuilder appBuilder)
    {
        return appBuilder.UseMiddleware<ExceptionMonitorMiddleware>();
    }

    public static IApplicationBuilder UseSwaggerWithVersioning(this IApplicationBuilder appBuilder, Action<SwaggerOptions> setupAction = null, Action<SwaggerUIOptions> setupUIAction = null, IEnumerable<string> groups = null)
    {
        IApiVersionDescriptionProvider provider = appBuilder.ApplicationServices.GetRequiredService<IApiVersionDescriptionProvider>();

        appBuilder.UseSwagger(setupAction);

        appBuilder.UseSwaggerUI(options =>
        {
            if (groups != null)
            {
                foreach (string groupName in groups)
                {
                    // Extra groups are listed before the version groups and keep their own name as
                    // the label.
                    options.SwaggerEndpoint($"/swagger/{groupName}/swagger.json", groupName);
                }
            }

            foreach (ApiVersionDescription description in provider.ApiVersionDescriptions)
            {
                // Each version group gets an upper-case label: with the 'v'VVV format, version 1.0
                // gives group v1, URL /swagger/v1/swagger.json and label V1.
                options.SwaggerEndpoint($"/swagger/{description.GroupName}/swagger.json",
                    description.GroupName.ToUpperInvariant());
            }

            // Runs after the endpoints are added, so the caller can change or replace them.
            setupUIAction?.Invoke(options);
        });

        return appBuilder;
    }
}
