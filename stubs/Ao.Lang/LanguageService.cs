// 代替 Ao.Lang 包(注册源中没有):每种语言一个 Microsoft.Extensions.Configuration 配置根。
using System.Collections.Concurrent;
using Microsoft.Extensions.Configuration;

namespace Ao.Lang;

/// <summary>
/// 语言服务
/// </summary>
public class LanguageService : ILanguageService
{
    private readonly ConcurrentDictionary<string, ConfigurationManager> roots = new(StringComparer.OrdinalIgnoreCase);

    /// <inheritdoc />
    public ConfigurationManager GetRoot(string culture)
    {
        return roots.GetOrAdd(culture, _ => new ConfigurationManager());
    }
}
