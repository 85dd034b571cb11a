using System;

namespace Formula.Data.Models
{
    /// <summary>
    /// A path under one of the system's special folders.
    /// </summary>
    public class SpecialFolderPath
    {
        public Environment.SpecialFolder SpecialFolder { get; set; }

        public string Path { get; set; }

        public string FullPath => System.IO.Path.Combine(Environment.GetFolderPath(SpecialFolder), Path ?? string.Empty);
    }
}
