// 代替 SecurityLogin 包(注册源中没有):时间帮助接口,本仓库只注册它。
namespace SecurityLogin;

/// <summary>
/// 时间帮助
/// </summary>
public interface ITimeHelper
{
}
