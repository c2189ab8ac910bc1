// 代替 Ao.Cache.InMemory 包(注册源中没有):内存数据查找器工厂。
namespace Ao.Cache.InMemory;

/// <summary>
/// 内存数据查找器工厂
/// </summary>
public class InMemoryDataFinderFactory : IDataFinderFactory
{
}
