using System;

namespace GarleRel.Helpers
{
    /// <summary>
    /// What GetFilesFrom keeps of a file found in a Magic Folder.
    /// </summary>
    public class FileInf
    {
        public string FullName { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastWriteTime { get; set; }
        public string Extension { get; set; }
    }
}
