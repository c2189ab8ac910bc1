// 代替 Ao.Lang 包(注册源中没有):按语言保存配置根的语言服务。
using Microsoft.Extensions.Configuration;

namespace Ao.Lang;

/// <summary>
/// 语言服务
/// </summary>
public interface ILanguageService
{
    /// <summary>
    /// 获取某一语言的配置根,不存在时创建
    /// </summary>
    /// <param name="culture"></param>
    /// <returns></returns>
    ConfigurationManager GetRoot(string culture);
}
