/*
 * Registration helpers for Swagger generation, JWT bearer authentication, response compression,
 * API versioning and health checks. Each sets framework defaults first and then runs the caller's
 * optional callback, so the callback can override them. AddCMSFramework calls all of them except
 * AddCoreAuthentication, each under its own switch.
 */
using CMS.Framework.AspNetCore.Models.Swagger;
using CMS.Framework.AspNetCore.Options;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using SecurityLogin;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Microsoft.Extensions.DependencyInjection;

/// <summary>
/// 服务扩展工具
/// </summary>
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddCoreSwaggerGen(this IServiceCollection services, Action<SwaggerGenOptions> setupAction = null)
    {
        // ConfigureSwaggerOptions is registered first, so its configuration runs before
        // setupAction's.
        services.ConfigureOptions<ConfigureSwaggerOptions>();

        services.AddSwaggerGen(setupAction);


        return services;
    }

    /// <summary>
    /// 添加Framework 的api接口身份认证
    /// </summary>
    /// <param name="services"></param>
    /// <returns></returns>
    public static IServiceCollection AddCoreAuthentication(this IServiceCollection services)
    {
        // Bearer validation settings come from ConfigureJwtBearerOptions through the options
        // system. Both default schemes point at JWT bearer, so unauthenticated requests get a
        // bearer challenge.
        services.ConfigureOptions<ConfigureJwtBearerOptions>();
        services.
            AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                options.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            }).AddJwtBearer();


        return services;
    }

    /// <summary>
    /// 添加响应压缩
    /// </summary>
    /// <param name="services"></param>
    /// <param name="setupAction"></param>
    /// <returns></returns>
    public static IServiceCollection AddCoreResponseCompression(this IServiceCollection services, Action<Microsoft.AspNetCore.ResponseCompression.ResponseCompressionOptions> setupAction = null)
    {
        services.AddResponseCompression(options =>
        {
            // Gzip is added before Brotli, and compression is switched on for HTTPS responses too.
            options.Providers.Add<Microsoft.AspNetCore.ResponseCompression.GzipCompressionProvider>();
            options.Providers.Add<Microsoft.AspNetCore.ResponseCompression.BrotliCompressionProvider>();
            options.EnableForHttps = true;
            setupAction?.Invoke(options);
        });

        return services;
    }

    /// <summary>
    /// 添加 Api 版本控制
    /// </summary>
    /// <param name="services"></param>
    /// <param name="setupAction"></param>
    /// <param name="explorerSetupAction"></param>
    /// <returns></returns>
    public static IServiceCollection AddCoreApiVersioning(this IServiceCollection services, Action<Microsoft.AspNetCore.Mvc.Versioning.ApiVersioningOptions> setupAction = null, Action<Microsoft.AspNetCore.Mvc.ApiExplorer.ApiExplorerOptions> explorerSetupAction = null)
    {
        services.AddApiVersioning(options =>
        {
            // Requests without a version are treated as the default version.
            options.AssumeDefaultVersionWhenUnspecified = true;
            setupAction?.Invoke(options);
        });
        services.AddVersionedApiExplorer(options =>
        {
            // Group names look like v1 or v1.1, and the version route parameter is replaced by the
            // version in explorer URLs; UseSwaggerWithVersioning relies on these group names.
            options.GroupNameFormat = "'v'VVV";
            options.SubstituteApiVersionInUrl = true;
            explorerSetupAction?.Invoke(options);
        });

        return services;
    }

    /// <summary>
    /// 添加 服务健康检测
    /// </summary>
    /// <param name="services"></param>
    /// <param name="setupAction"></param>
    /// <returns></returns>
    public static IServiceCollection AddCoreHealthChecks(this IServiceCollection services, Action<Microsoft.Extensions.DependencyInjection.IHealthChecksBuilder> setupAction = null)
    {
        var builder = services.AddHealthChecks();

        // With no callback, only the base health check services are registered.
        if (setupAction != null)
        {
            setupAction.Invoke(builder);
        }

        return services;
    }
}
