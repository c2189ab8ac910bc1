/*
 * Tests the example program end to end through one shared ExampleFactory host, checking Redis
 * token keys, cache and login registrations, language strings, health and Quartz startup, Swagger,
 * gzip, error logging and JWT bearer sign-in.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Ao.Cache;
using Ao.Cache.InRedis;
using CMS.Framework.AspNetCore.Models.Swagger;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi.Models;
using Quartz;
using RedLockNet;
using SecurityLogin;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace CMS.Framework.AspNetCore.Tests;

/// <summary>
/// 通过示例程序检查 AddCMSFramework 注册的各项服务
/// </summary>
public class ExampleAppTests(ExampleFactory factory) : IClassFixture<ExampleFactory>
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own HttpClient
    /// against the shared host.
    /// </summary>
    private readonly HttpClient client = factory.CreateClient();

    /// <summary>
    /// Signs an HMAC-SHA256 JWT with the configured Jwt issuer and audience and the claims sub 42
    /// and unique_name alice; a null securityKey falls back to Jwt:SecurityKey, so only Token(null)
    /// uses the configured key.
    /// </summary>
    private string Token(string securityKey)
    {
        IConfiguration jwt = factory.Services.GetRequiredService<IConfiguration>().GetSection("Jwt");
        return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = jwt["Issuer"],
            Audience = jwt["Audience"],
            Claims = new Dictionary<string, object> { ["sub"] = "42", ["unique_name"] = "alice" },
            SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(securityKey ?? jwt["SecurityKey"])), SecurityAlgorithms.HmacSha256)
        });
    }

    [Fact]
    public async Task UserTokenServiceSetsFindsReExpiresAndDeletesKeyInRedis()
    {
        using IServiceScope scope = factory.Services.CreateScope();
        UserTokenService service = scope.ServiceProvider.GetRequiredService<UserTokenService>();
        // The Guid suffix keeps this key distinct from any other key held in the same Redis.
        string token = "header.payload." + Guid.NewGuid();

        await service.SetKeyAsync("7", token, TimeSpan.FromMinutes(1));
        Assert.True(await service.KeyExistsAsync("7", token));
        // Extending the expiry of an existing key is expected to report true.
        Assert.True(await service.KeyExpireAsync("7", token, TimeSpan.FromMinutes(2)));
        Assert.True(await service.KeyDeleteAsync("7", token));
        Assert.False(await service.KeyExistsAsync("7", token));
        // Once the key is deleted, extending its expiry is expected to report false, as Redis does
        // for a missing key.
        Assert.False(await service.KeyExpireAsync("7", token, TimeSpan.FromMinutes(2)));
    }

    [Fact]
    public void CacheAndLoginServicesResolve()
    {
        using IServiceScope scope = factory.Services.CreateScope();
        IServiceProvider services = scope.ServiceProvider;

        // The example's setup is expected to pick the Redis finder, while LibraryTests checks the
        // in-memory one.
        Assert.IsType<RedisDataFinderFactory>(services.GetRequiredService<IDataFinderFactory>());
        Assert.NotNull(services.GetRequiredService<IDistributedLockFactory>());
        Assert.IsType<RedisLockFactory>(services.GetRequiredService<ILockerFactory>());
        Assert.IsType<RedisCacheVisitor>(services.GetRequiredService<ICacheVisitor>());
        Assert.NotNull(services.GetRequiredService<ITimeHelper>());
        Assert.NotNull(services.GetRequiredService<IEncryptionHelper>());
    }

    [Fact]
    public async Task LangRouteReadsDefaultLanguageString()
    {
        // The body is compared as raw text, so the route must return the bare string and not a
        // JSON-quoted one.
        Assert.Equal("你好", await client.GetStringAsync("/api/v1/example/lang/Hello"));
    }

    [Fact]
    public async Task HealthIsHealthyAndSchedulerStarted()
    {
        Assert.Equal("Healthy", await client.GetStringAsync("/health"));
        IScheduler scheduler = await factory.Services.GetRequiredService<ISchedulerFactory>().GetScheduler();
        // The scheduler comes from the root provider, so it must already be started by the time
        // the host answers requests.
        Assert.True(scheduler.IsStarted);
    }

    [Fact]
    public async Task SwaggerHasVersionedDocumentListedInUi()
    {
        // The document lists the path as Example, while LangRouteReadsDefaultLanguageString
        // requests it in lower case; ASP.NET Core routing ignores case.
        Assert.Contains("/api/v1/Example/lang/{key}", await client.GetStringAsync("/swagger/v1/swagger.json"));
        // The Swagger UI script must point at the v1 document, which shows the document was
        // registered with the UI.
        Assert.Contains("/swagger/v1/swagger.json", await client.GetStringAsync("/swagger/index.js"));
    }

    [Fact]
    public void CustomDocumentFilterRenamesControllerTagsOnly()
    {
        IEnumerable<ApiDescription> descriptions = factory.Services.GetRequiredService<IApiDescriptionGroupCollectionProvider>()
            .ApiDescriptionGroups.Items.SelectMany(group => group.Items);
        OpenApiDocument document = new OpenApiDocument { Tags = [new OpenApiTag { Name = "Example" }, new OpenApiTag { Name = "Other" }] };

        // Null schema generator and repository are passed, so the filter is expected to read only
        // the API descriptions and the document.
        new CustomDocumentFilter().Apply(document, new DocumentFilterContext(descriptions, null, null));

        // Only Example matches a controller in the descriptions, so it alone becomes
        // namespace->name; Other has no matching controller and keeps its name.
        Assert.Equal(["CMS.Framework.AspNetCore.Example->Example", "Other"], document.Tags.Select(tag => tag.Name));
    }

    [Fact]
    public async Task ResponseIsGzipWhenAsked()
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "/health");
        // The response is compressed only when the request names gzip here; Assert.Single then
        // rejects any second encoding.
        request.Headers.AcceptEncoding.ParseAdd("gzip");

        HttpResponseMessage response = await client.SendAsync(request);

        Assert.Equal("gzip", Assert.Single(response.Content.Headers.ContentEncoding));
    }

    [Fact]
    public async Task ErrorMonitorLogsNotFound()
    {
        HttpResponseMessage response = await client.GetAsync("/no-such-path");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        // System.Text.Json's default options keep the PascalCase property name, so the logged JSON
        // holds "HttpCode":404 next to the requested path.
        Assert.Contains(factory.Logs.Entries, entry => entry.StartsWith("Warning") && entry.Contains("\"HttpCode\":404") && entry.Contains("/no-such-path"));
    }

    [Fact]
    public async Task BearerTokenSignsInOnlyWithConfiguredKey()
    {
        // Setting the header on this test's own HttpClient does not reach other tests.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token(null));
        // The sub and unique_name claims are expected back as userId and userAccount.
        Assert.Equal("{\"userId\":\"42\",\"userAccount\":\"alice\"}", await client.GetStringAsync("/api/v1/example/me"));

        // The key is at least 32 bytes, as HMAC-SHA256 signing requires, so token creation
        // succeeds and the 401 comes only from the failed signature check.
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", Token("another-key-of-at-least-thirty-two-bytes"));
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("/api/v1/example/me")).StatusCode);
    }
}
