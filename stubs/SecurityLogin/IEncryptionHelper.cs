// 代替 SecurityLogin 包(注册源中没有):加密帮助接口,本仓库只注册它。
namespace SecurityLogin;

/// <summary>
/// 加密帮助
/// </summary>
public interface IEncryptionHelper
{
}
