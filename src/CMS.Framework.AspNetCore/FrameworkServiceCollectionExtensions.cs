/*
 * Builds the framework's service registrations from one CMSFrameworkOptions object.
 * AddCMSFramework runs the caller's callback on a fresh options object, registers that same object
 * as a singleton, then calls each private Add method in turn. Most of these methods check their
 * own switch and delegate to the Core registration helpers. Several registrations are factories
 * that resolve other services lazily, so a missing dependency such as IEntityConvertor or
 * IDistributedLockFactory only fails when the factory first runs.
 */
using Ao.Cache;
using Ao.Cache.InMemory.Microsoft.DependencyInjection;
using Ao.Cache.InRedis;
using Ao.Cache.InRedis.Microsoft.DependencyInjection;
using Ao.Cache.Serizlier.MessagePack;
using Ao.Lang;
using CMS.Framework.AspNetCore;
using CMS.Framework.AspNetCore.Options;
using CMS.Framework.AspNetCore.Users;
using Microsoft.Extensions.Configuration;
using Quartz;
using Quartz.AspNetCore;
using RedLockNet;
using SecurityLogin;
using StackExchange.Redis;
using SYC.Tool.Redis.Abstractions;

namespace Microsoft.Extensions.DependencyInjection;

public static partial class FrameworkServiceCollectionExtensions
{
    /// <summary>
    /// 添加 CMS.Framework 服务
    /// </summary>
    /// <param name="services"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    public static IServiceCollection AddCMSFramework(this IServiceCollection services,
        Action<CMSFrameworkOptions> action = null)
    {
        // With a null callback, every default in CMSFrameworkOptions applies.
        CMSFrameworkOptions option = new CMSFrameworkOptions();
        //配置
        if (action != null)
        {
            action.Invoke(option);
        }

        // The singleton lets the ILanguageRoot factory read DefaultLanguage at resolve time.
        services.AddSingleton(option);

        services.AddMemoryCache();

        AddRedis(services, option);

        AddLoginService(services, option);

        AddLang(services, option);

        AddHealthChecks(services, option);

        AddApiVersioning(services, option);

        AddSwagger(services, option);

        AddAutoCache(services, option);

        AddResponseCompression(services, option);

        AddQuartz(services, option);

        services.AddScoped<UserTokenService>();
        // CurrentUser reads claims when each scope creates it, so it needs IHttpContextAccessor,
        // which AddLang registers.
        services.AddScoped<ICurrentUser, CurrentUser>();
        return services;
    }

    private static void AddQuartz(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableQuartz)
            services.AddQuartz(options.QuartzConfigur);
        if (options.EnableQuartzHostedService)
            services.AddQuartzHostedService(options.QuartzHostedConfigure);
        if (options.EnableQuartzServer)
            services.AddQuartzServer(options.QuartzServerConfigure);
    }

    private static void AddResponseCompression(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableResponseCompression)
            services.AddCoreResponseCompression(options.ResponseCompressionSetupAction);
    }

    private static void AddAutoCache(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableAutoCache)
        {
            if (options.UseInMemoryCache)
            {
                services.AddMemoryCache();
                services.AddInMemoryFinder();
            }
            else
            {
                services.AddDistributedLockFactory();
                services.AddInRedisFinder();
                // This ICacheVisitor registration comes after the factory one in AddLoginService,
                // so a single resolve of ICacheVisitor gets RedisCacheVisitor built by the
                // container.
                services.AddScoped<ICacheVisitor, RedisCacheVisitor>();
            }
            // Registered in both branches; the ICacheVisitor factory in AddLoginService needs it.
            services.AddSingleton<IEntityConvertor>(MessagePackEntityConvertor.Default);
        }
    }

    private static void AddSwagger(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableSwagger)
            services.AddCoreSwaggerGen(options.SwaggerGenSetupAction);
    }

    private static void AddHealthChecks(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableHealthChecks)
            services.AddCoreHealthChecks(options.HealthChecksBuilderSetupAction);
    }

    private static void AddApiVersioning(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableApiVersioning)
            services.AddCoreApiVersioning(options.ApiVersioningSetupAction, options.ApiExplorerSetupAction);
    }

    private static void AddRedis(IServiceCollection services, CMSFrameworkOptions options)
    {
        if (options.EnableRedis)
        {
            // Create runs here, during registration, rather than when the multiplexer is first
            // resolved.
            IConnectionMultiplexer multiplexer = options.RedisConnectionCreator?.Create();

            if (multiplexer == null)
                throw new InvalidOperationException("Got redis connect is null");

            //注入redis连接 默认数据库,可能为 null
            services.AddSingleton(multiplexer);
            // Each scope gets the multiplexer's default database.
            services.AddScoped(s => s.GetRequiredService<IConnectionMultiplexer>().GetDatabase());

            // The builder configured through the options is built once here and shared as a
            // singleton.
            IRedisClient client = options.RedisClientBuilder.Build();


            services.AddSingleton(client);
        }

    }

    private static void AddLang(IServiceCollection services, CMSFrameworkOptions options)
    {
        services.AddSingleton<ILanguageService>(provider =>
        {
            IConfiguration configuration = provider.GetRequiredService<IConfiguration>();
            // Takes LangOptions from CMSFrameworkOptions, else from the container, else the
            // defaults (Langs, Strings, Languages, with reload on). The Lang configuration section
            // is then bound over it, so configuration values win and a supplied LangOptions object
            // is changed in place.
            LangResourceOptions langOpt = options.LangOptions ?? provider.GetService<LangResourceOptions>() ?? LangResourceOptions.FromDefault();
            configuration.GetSection("Lang").Bind(langOpt);
            ILanguageService service = new LanguageService();
            // Each folder is relative to the application base directory, and a folder that does
            // not exist is skipped. An existing folder is loaded twice, by file name and by folder
            // name, searching all subdirectories.
            if (langOpt.LangFolders != null && langOpt.LangFolders.Length > 0)
            {
                foreach (string langFolder in langOpt.LangFolders)
                {
                    string langPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, langFolder);

                    if (Directory.Exists(langPath))
                    {
                        service.AddJsonByFileName(langPath, searchOption: SearchOption.AllDirectories,
                            reloadOnChange: langOpt.ReloadOnChanged);

                        service.AddJsonByFolderName(langPath, searchOption: SearchOption.AllDirectories,
                            reloadOnChange: langOpt.ReloadOnChanged);
                    }
                }
            }

            // wwwroot/language is always checked as well, top level only and without reload.
            string wwwrootLangPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wwwroot", "language");
            if (Directory.Exists(wwwrootLangPath))
            {
                service.AddJsonByFileName(path: wwwrootLangPath, searchOption: SearchOption.TopDirectoryOnly, reloadOnChange: false);
            }

            return service;
        });

        //注册访问者

        services.AddHttpContextAccessor();
        // Scoped, so each scope's root is built with the configured DefaultLanguage.
        services.AddScoped<ILanguageRoot>(x => new LanguageRoot(x.GetRequiredService<ILanguageService>(), languageName: x.GetRequiredService<CMSFrameworkOptions>().DefaultLanguage));
    }

    private static void AddLoginService(IServiceCollection services, CMSFrameworkOptions options)
    {
        services.AddSingleton<ILockerFactory>(x =>
        {
            // Needs an IDistributedLockFactory registration when first resolved.
            return new RedisLockFactory(x.GetRequiredService<IDistributedLockFactory>());
        });

        services.AddScoped<ICacheVisitor>(x =>
        {
            // Uses the scoped IDatabase from AddRedis when present, otherwise the default database
            // of a registered multiplexer; with neither, GetRequiredService throws.
            IDatabase database = x.GetService<IDatabase>();

            if (database == null)
                database = x.GetRequiredService<IConnectionMultiplexer>().GetDatabase();

            return new RedisCacheVisitor(database, x.GetRequiredService<IEntityConvertor>());
        });

        services.AddSingleton<ITimeHelper>(DefaultTimeHelper.Default);
        services.AddSingleton<IEncryptionHelper>(Md5EncryptionHelper.Instance);
    }
}
