// 代替 SecurityLogin 包(注册源中没有):MD5 加密帮助,简单替身。
namespace SecurityLogin;

/// <summary>
/// MD5 加密帮助
/// </summary>
public class Md5EncryptionHelper : IEncryptionHelper
{
    /// <summary>
    /// 默认实例
    /// </summary>
    public static readonly Md5EncryptionHelper Instance = new Md5EncryptionHelper();
}
