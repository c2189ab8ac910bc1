// 代替 SecurityLogin 包(注册源中没有):缓存访问者接口,本仓库只注册它。
namespace SecurityLogin;

/// <summary>
/// 缓存访问者
/// </summary>
public interface ICacheVisitor
{
}
