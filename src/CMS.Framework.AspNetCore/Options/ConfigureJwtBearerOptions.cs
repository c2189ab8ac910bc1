/*
 * Reads the Jwt configuration section and sets the issuer, the audience and a symmetric signing
 * key, built from the UTF-8 bytes of SecurityKey, on JwtBearer token validation. The name argument
 * is ignored, so every named instance gets the same settings.
 */
using System.Text;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;

namespace CMS.Framework.AspNetCore.Options;

/// <summary>
/// 由配置节 Jwt 配置 JwtBearer 的令牌验证参数
/// </summary>
public class ConfigureJwtBearerOptions : IConfigureNamedOptions<JwtBearerOptions>
{
    private readonly IConfiguration configuration;

    public ConfigureJwtBearerOptions(IConfiguration configuration)
    {
        this.configuration = configuration;
    }

    /// <inheritdoc />
    public void Configure(string name, JwtBearerOptions options)
    {
        IConfigurationSection jwt = configuration.GetSection("Jwt");

        options.TokenValidationParameters.ValidIssuer = jwt["Issuer"];
        options.TokenValidationParameters.ValidAudience = jwt["Audience"];
        // A missing SecurityKey gives a null string, which GetBytes rejects with
        // ArgumentNullException.
        options.TokenValidationParameters.IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwt["SecurityKey"]));
    }

    /// <inheritdoc />
    public void Configure(JwtBearerOptions options)
    {
        // The unnamed overload forwards with the default options name, so both entry points share
        // one path.
        Configure(Microsoft.Extensions.Options.Options.DefaultName, options);
    }
}
