/*
 * Tests library parts without the example host: language JSON loading, the exception monitor
 * logging then rethrowing, AddTrace adding to the manager in context features, and AddCMSFramework
 * choosing the cache.
 */
using Ao.Cache;
using Ao.Cache.InMemory;
using Ao.Lang;
using CMS.Framework.Diagnostics;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Structing.Core;

namespace CMS.Framework.AspNetCore.Tests;

/// <summary>
/// 不经示例程序的库功能
/// </summary>
public class LibraryTests
{
    [Fact]
    public void DefaultFolderLoadsCultureByFolderNameAndByFileName()
    {
        // With no path given, en-US is loaded from a folder name and ja-JP from a file name.
        ILanguageService service = new LanguageService().AddJsonByFolderName().AddJsonByFileName();

        Assert.Equal("Hello", new LanguageRoot(service, "en-US")["Greeting"]);
        Assert.Equal("こんにちは", new LanguageRoot(service, "ja-JP")["Greeting"]);
        // A key absent from a loaded language reads as null rather than throwing.
        Assert.Null(new LanguageRoot(service, "ja-JP")["Missing"]);
    }

    [Fact]
    public async Task ExceptionMonitorLogsRequestAndRethrows()
    {
        LogCollector logs = new LogCollector();
        ApplicationBuilder app = new ApplicationBuilder(new ServiceCollection().AddLogging(logging => logging.AddProvider(logs)).BuildServiceProvider());
        // Run comes after the monitor, so the TimeoutException passes through it.
        app.UseExceptionMonitor().Run(_ => throw new TimeoutException("boom"));
        DefaultHttpContext context = new DefaultHttpContext();
        context.Request.Path = "/fails";

        await Assert.ThrowsAsync<TimeoutException>(() => app.Build()(context));

        // Entries end with the exception message, so EndsWith boom shows the exception was
        // attached to the error log.
        Assert.Contains(logs.Entries, entry => entry.StartsWith("Error") && entry.Contains("/fails") && entry.EndsWith("boom"));
    }

    [Fact]
    public void AddTraceAddsProviderToManagerInFeatures()
    {
        DiagnosticProviderManager manager = new DiagnosticProviderManager();
        RegisteContext context = new RegisteContext();
        // AddTrace finds the manager only under this exact key.
        context.Features["CMS.Diagnsotic.Manager"] = manager;

        context.AddTraceAllSameName("cms");

        DiagnosticProvider provider = Assert.Single(manager);
        Assert.Equal("cms", provider.Name);
        // AddTraceAllSameName uses the one name for event sources, activity sources and meters.
        Assert.All(new[] { provider.EventSources, provider.ActivitySources, provider.Meters }, names => Assert.Equal(["cms"], names));
        // A context without a manager under that key yields null from its Hashtable, and AddTrace
        // then throws.
        Assert.Throws<InvalidOperationException>(() => new RegisteContext().AddTrace("cms"));
    }

    [Fact]
    public void RedisWithoutConnectionCreatorThrows()
    {
        // Redis with no IRedisConnectionCreator must fail while registering, not later when
        // resolving.
        Assert.Throws<InvalidOperationException>(() => new ServiceCollection().AddCMSFramework(options => options.EnableRedis = true));
    }

    [Fact]
    public void InMemoryCacheRegistersInMemoryFinder()
    {
        using ServiceProvider provider = new ServiceCollection().AddCMSFramework(options => options.UseInMemoryCache = true).BuildServiceProvider();

        Assert.IsType<InMemoryDataFinderFactory>(provider.GetRequiredService<IDataFinderFactory>());
    }
}
