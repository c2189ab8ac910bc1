/*
 * Tells AddLang which folders under the application base directory hold language files and whether
 * they reload on change.
 */
namespace CMS.Framework.AspNetCore;

public class LangResourceOptions
{
    internal static readonly string[] DefaultLangFolders = new[] { "Langs", "Strings", "Languages" };

    /// <summary>
    /// 文件修改后重载
    /// </summary>
    public bool ReloadOnChanged { get; set; } = false;

    /// <summary>
    /// 语言文件路径
    /// </summary>
    public string[] LangFolders { get; set; }

    /// <summary>
    /// Unlike a plain new instance, these defaults turn reload on.
    /// </summary>
    internal static LangResourceOptions FromDefault()
    {
        return new LangResourceOptions() { LangFolders = DefaultLangFolders, ReloadOnChanged = true };
    }
}
