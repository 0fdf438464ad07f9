using System.IO;

namespace ISP
{
    /// <summary>
    /// 文件占用状态
    /// </summary>
    public static class FileStatus
    {
        /// <summary>
        /// 1 when the file exists and cannot be opened for exclusive access, else 0.
        /// </summary>
        public static int FileIsOpen(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return 0;
            }
            try
            {
                using (new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
                return 0;
            }
            catch (IOException)
            {
                return 1;
            }
        }
    }
}
