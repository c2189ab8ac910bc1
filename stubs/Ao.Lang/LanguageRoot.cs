// 代替 Ao.Lang 包(注册源中没有):读取语言服务中某一语言的键。
namespace Ao.Lang;

/// <summary>
/// 语言字符串访问者
/// </summary>
public class LanguageRoot : ILanguageRoot
{
    private readonly ILanguageService service;

    public LanguageRoot(ILanguageService service, string languageName)
    {
        this.service = service;
        LanguageName = languageName;
    }

    /// <summary>
    /// 语言名称
    /// </summary>
    public string LanguageName { get; }

    /// <inheritdoc />
    public string this[string key] => service.GetRoot(LanguageName)[key];
}
