namespace CMS.Framework.Diagnostics;

/// <summary>
/// 诊断提供者管理器,保存添加的诊断提供者
/// </summary>
public class DiagnosticProviderManager : List<DiagnosticProvider>
{
}
