// 代替 Ao.Cache 包(注册源中没有):数据查找器工厂接口,本仓库只注册并注入它。
namespace Ao.Cache;

/// <summary>
/// 数据查找器工厂
/// </summary>
public interface IDataFinderFactory
{
}
