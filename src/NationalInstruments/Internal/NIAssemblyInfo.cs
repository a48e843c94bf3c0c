#pragma warning disable CS1591,CS1574
namespace NationalInstruments.Internal
{
    #pragma warning restore CS1591,CS1574

    /// <summary> Version constants of the assembly.</summary>
    internal class NIAssemblyInfo
    {
        /// <summary>
        /// Assembly version constants; keep these in step with one another when the version
        /// changes.
        /// </summary>
        public const string Version = "24.0.0.0";
        public const string ReadableFileVersion = "24.0.0f353";
        public const string FileVersion = "24.0.0.49505";
        public const string ProductVersion = "2024 Q1";

        /// <summary>
        /// Must match the year part of the version strings above.
        /// </summary>
        public const int FileBuildYear = 2024;
    }
}
