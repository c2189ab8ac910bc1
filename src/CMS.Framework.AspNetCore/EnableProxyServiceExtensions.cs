/*
 * Registers a generated cache proxy for a service type. It finds the proxy by scanning the public
 * types of the target's own assembly for one whose CacheProxyByAttribute points back at the
 * target. Class targets register that proxy directly. Non-class targets such as interfaces
 * register it as a decorator around a concrete type named by CacheProxyAttribute.
 */
using System.Reflection;
using Ao.Cache;
using Ao.Cache.Core.Annotations;
using Microsoft.Extensions.DependencyInjection;

namespace CMS.Framework.AspNetCore;

static class EnableProxyServiceExtensions
{
    /// <summary>
    /// 为 typeof(T) 添加代理实例
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="services"></param>
    /// <param name="lifetime"></param>
    /// <returns></returns>
    public static IServiceCollection AddProxy<T>(this IServiceCollection services,
        ServiceLifetime lifetime = ServiceLifetime.Scoped)
    {
        return services.AddProxy(typeof(T), lifetime);
    }

    /// <summary>
    /// 为 targetType 添加代理实例
    /// </summary>
    /// <param name="services"></param>
    /// <param name="targetType"></param>
    /// <param name="lifetime"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    public static IServiceCollection AddProxy(this IServiceCollection services, Type targetType,
        ServiceLifetime lifetime = ServiceLifetime.Scoped)
    {
        bool isClass = targetType.IsClass;

        //寻找是否具有 此类型生成器类

        Type proType = targetType
            .Assembly
            .GetExportedTypes()
            .Where(exportedType => exportedType.GetCustomAttribute<CacheProxyByAttribute>()?.ProxyType == targetType)
            .FirstOrDefault();

        // Only the first matching exported type is used; with none, registration stops with
        // ArgumentException.
        if (proType == default)
        {//不存在生成器

            //trow new ex
            throw new ArgumentException(
                $"Type {targetType} has not any CacheProxyByAttribute, ensure it is auto-gen, and version is right");
        }

        if (proType != null)
        {
            //存在 //然后判断，当targetType是类时，添加指定类型的生成， 如果时子集合，添加装饰类
            if (isClass)
            {//是类
                // For a class, the proxy type itself is registered as the implementation of
                // targetType.
                services.Add(new ServiceDescriptor(targetType, proType, lifetime));
            }
            else
            {//子集合,添加装饰类

                CacheProxyAttribute attr = targetType.GetCustomAttribute<CacheProxyAttribute>();

                if (attr == null)
                {
                    throw new ArgumentException(
                        $"Type {targetType} does not has attribute {typeof(CacheProxyAttribute)}");
                }

                // Registers the concrete type named by the attribute as itself, with the same
                // lifetime.
                services.Add(
                    new ServiceDescriptor(attr.ProxyType, attr.ProxyType, lifetime)
                    );//添加 基本类型

                services.Add(
                    new ServiceDescriptor(targetType,
                    provider =>
                    {

                        // The decorator gets a freshly constructed inner instance from
                        // ActivatorUtilities rather than the registered one, plus
                        // IDataFinderFactory, which must be registered or resolution throws.
                        return ActivatorUtilities.CreateInstance(provider, proType
                        , ActivatorUtilities.CreateInstance(provider, attr.ProxyType),
                        provider.GetRequiredService<IDataFinderFactory>());
                    },
                    lifetime));
            }
        }

        return services;
    }
}
