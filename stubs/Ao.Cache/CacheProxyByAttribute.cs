// 代替 Ao.Cache.Core 包(注册源中没有):标记生成的代理类所代理的类型。
namespace Ao.Cache.Core.Annotations;

/// <summary>
/// 由代理生成器生成的类的标记
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class CacheProxyByAttribute : Attribute
{
    /// <summary>
    /// 所代理的类型
    /// </summary>
    public Type ProxyType { get; set; }
}
