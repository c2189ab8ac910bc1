/*
 * Hosts the example Program in memory and adds its LogCollector as a logging provider, so tests
 * can read the app's log lines from Logs.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Logging;

namespace CMS.Framework.AspNetCore.Tests;

/// <summary>
/// 运行示例程序,并收集其日志
/// </summary>
public class ExampleFactory : WebApplicationFactory<Program>
{
    public LogCollector Logs { get; } = new();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.ConfigureLogging(logging => logging.AddProvider(Logs));
    }
}
