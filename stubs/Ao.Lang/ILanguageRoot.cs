// 代替 Ao.Lang 包(注册源中没有):某一语言的字符串访问者。
namespace Ao.Lang;

/// <summary>
/// 语言字符串访问者
/// </summary>
public interface ILanguageRoot
{
    /// <summary>
    /// 获取键对应的字符串,不存在时为 null
    /// </summary>
    /// <param name="key"></param>
    string this[string key] { get; }
}
