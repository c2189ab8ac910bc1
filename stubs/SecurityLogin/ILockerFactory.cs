// 代替 SecurityLogin 包(注册源中没有):锁工厂接口,本仓库只注册它。
namespace SecurityLogin;

/// <summary>
/// 锁工厂
/// </summary>
public interface ILockerFactory
{
}
