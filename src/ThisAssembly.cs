#pragma warning disable
namespace CMS.Framework.AspNetCore
{
    /// <summary>
    /// Strongly-typed mapping of assembly attributes for this assembly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Nerdbank.GitVersioning.Tasks", "3.6.139.59561")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    static class ThisAssembly
    {
        /// <summary>
        /// The informational version of the assembly.
        /// This includes the full semantic version, including SemVer buid and prerelease values, git commit hash, etc.
        /// </summary>
        internal const string AssemblyInformationalVersion = "2.16.1.1+53f9e92aa0";

        /// <summary>
        /// Gets the date of the last git commit (if available).
        /// </summary>
        internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(638584512980000000, global::System.DateTimeKind.Utc);

        /// <summary>
        /// The last git commit id (or the full commit hash).
        /// </summary>
        internal const string GitCommitId = "53f9e92aa0d7ef3e0de5c8ef7836f2865cc098e7";

        /// <summary>
        /// The configuration (e.g. Debug or Release) used to build the assembly.
        /// </summary>
        internal const string AssemblyConfiguration = "Release";

        /// <summary>
        /// The name of the assembly.
        /// </summary>
        internal const string AssemblyName = "CMS.Framework.AspNetCore";

        /// <summary>
        /// A semantic version with major, minor, build and public release segments only.
        /// </summary>
        internal const string AssemblyFileVersion = "2.16.1.1";

        /// <summary>
        /// Whether this is actually a release build (as opposed to a CI or local development build).
        /// </summary>
        internal const bool IsPublicRelease = true;

        /// <summary>
        /// Whether this build is considered a prerelease build.
        /// </summary>
        internal const bool IsPrerelease = false;

        /// <summary>
        /// The title of the assembly.
        /// </summary>
        internal const string AssemblyTitle = "CMS.Framework.AspNetCore";

        /// <summary>
        /// The semantic version as carried by the 'Version' attribute, which includes only major, minor and build components.
        /// </summary>
        internal const string AssemblyVersion = "2.16.0.0";

        /// <summary>
        /// The root namespace for this project.
        /// </summary>
        internal const string RootNamespace = "CMS.Framework.AspNetCore";
    }
}
#pragma warning restore
