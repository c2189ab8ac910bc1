/*
 * Builds and runs the example host: the framework with Redis connected from the "Redis" setting,
 * core authentication and controllers, then the request pipeline.
 */
using CMS.Framework;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddCMSFramework(options =>
{
    options.EnableRedis = true;
    options.RedisConnectionCreator = new ConnectStringRedisConnectionCreator(builder.Configuration["Redis"]);
});
builder.Services.AddCoreAuthentication();
builder.Services.AddControllers();

var app = builder.Build();

app.UseErrorMonitor();
app.UseExceptionMonitor();
app.UseResponseCompression();
// Authentication must run before authorization so the [Authorize] actions see the resolved user.
app.UseAuthentication();
app.UseAuthorization();
app.MapHealthChecks("/health");
app.UseSwaggerWithVersioning();
app.MapControllers();

app.Run();
