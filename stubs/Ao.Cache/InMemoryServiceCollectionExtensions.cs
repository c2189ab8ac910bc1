// 代替 Ao.Cache.InMemory.Microsoft.DependencyInjection 包(注册源中没有)。
using Ao.Cache;
using Ao.Cache.InMemory;
using Microsoft.Extensions.DependencyInjection;

namespace Ao.Cache.InMemory.Microsoft.DependencyInjection;

public static class InMemoryServiceCollectionExtensions
{
    /// <summary>
    /// 注册内存数据查找器工厂
    /// </summary>
    /// <param name="services"></param>
    /// <returns></returns>
    public static IServiceCollection AddInMemoryFinder(this IServiceCollection services)
    {
        return services.AddSingleton<IDataFinderFactory, InMemoryDataFinderFactory>();
    }
}
