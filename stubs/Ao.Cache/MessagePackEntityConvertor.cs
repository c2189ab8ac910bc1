// 代替 Ao.Cache.Serizlier.MessagePack 包(注册源中没有):本仓库只注册它的默认实例。
namespace Ao.Cache.Serizlier.MessagePack;

/// <summary>
/// MessagePack 实体转换器
/// </summary>
public class MessagePackEntityConvertor : IEntityConvertor
{
    /// <summary>
    /// 默认实例
    /// </summary>
    public static readonly MessagePackEntityConvertor Default = new MessagePackEntityConvertor();
}
