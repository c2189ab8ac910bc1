// 代替 Ao.Cache.Core 包(注册源中没有):标记需要缓存代理的类型。
namespace Ao.Cache.Core.Annotations;

/// <summary>
/// 缓存代理标记
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class CacheProxyAttribute : Attribute
{
    /// <summary>
    /// 被代理的实现类型
    /// </summary>
    public Type ProxyType { get; set; }
}
