// 代替 Ao.Cache 包(注册源中没有):实体转换器接口,本仓库只注册它。
namespace Ao.Cache;

/// <summary>
/// 实体转换器
/// </summary>
public interface IEntityConvertor
{
}
