/*
 * Holds the switches and setup callbacks that AddCMSFramework reads once while registering
 * services. It is also registered as a singleton, so later factories can read DefaultLanguage.
 * Most features default to on, while Redis is off and the auto cache defaults to the Redis-backed
 * finder.
 */
using CMS.Framework.AspNetCore;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.AspNetCore.Mvc.Versioning;
using Microsoft.AspNetCore.ResponseCompression;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using SYC.Tool.Redis.Extendions.Builders;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace CMS.Framework.AspNetCore;

public class CMSFrameworkOptions
{
    /// <summary>
    /// 语言文件路径
    /// </summary>
    public LangResourceOptions LangOptions { get; set; }

    /// <summary>
    ///  默认语言
    /// </summary>
    public string DefaultLanguage { get; set; } = "zh-CN";

    /// <summary>
    /// 使用redis
    /// </summary>
    public bool EnableRedis { get; set; } = false;

    /// <summary>
    /// Required when EnableRedis is true; if it is null or returns null, registration fails with
    /// InvalidOperationException.
    /// </summary>
    public IRedisConnectionCreator RedisConnectionCreator { get; set; }

    /// <summary>
    /// Get-only and created up front, so callers configure it in place; it is built only when
    /// EnableRedis is true.
    /// </summary>
    public RedisClientBuilder RedisClientBuilder { get; } = new RedisClientBuilder();

    public bool EnableHealthChecks { get; set; } = true;

    public Action<IHealthChecksBuilder> HealthChecksBuilderSetupAction { get; set; }

    public bool EnableApiVersioning { get; set; } = true;
    public Action<ApiVersioningOptions> ApiVersioningSetupAction { get; set; }
    public Action<ApiExplorerOptions> ApiExplorerSetupAction { get; set; }

    public bool EnableSwagger { get; set; } = true;

    public Action<SwaggerGenOptions> SwaggerGenSetupAction { get; set; }

    /// <summary>
    /// 启动自动缓存
    /// </summary>
    public bool EnableAutoCache { get; set; } = true;

    /// <summary>
    /// Read only when EnableAutoCache is true; false selects the Redis finder and distributed lock
    /// factory.
    /// </summary>
    public bool UseInMemoryCache { get; set; }

    public bool EnableResponseCompression { get; set; } = true;

    public Action<ResponseCompressionOptions> ResponseCompressionSetupAction { get; set; }

    /// <summary>
    /// The three Quartz switches are checked independently, so each registration can be turned off
    /// alone.
    /// </summary>
    public bool EnableQuartz { get; set; } = true;

    public Action<IServiceCollectionQuartzConfigurator> QuartzConfigur { get; set; }

    public bool EnableQuartzHostedService { get; set; } = true;

    public Action<QuartzHostedServiceOptions> QuartzHostedConfigure { get; set; }

    public bool EnableQuartzServer { get; set; } = true;

    public Action<QuartzHostedServiceOptions> QuartzServerConfigure { get; set; }
}
