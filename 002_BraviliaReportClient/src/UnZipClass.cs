/*
 * Unpacks zip archives with SharpZipLib, either from a byte array into one concatenated byte array
 * or from a file into a directory. Both methods reuse the same per-instance read buffer, which
 * holds 2048 bytes unless the constructor is given another size.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Bravilia.Report.Client
{
    internal class UnZipClass
    {
        private byte[] buffer = new byte[2048];

        public UnZipClass(int bufferSize)
        {
            buffer = new byte[bufferSize];
        }

        public UnZipClass()
        {
        }

        /// <summary>
        /// 解压内存中的zip数据，返回所有条目内容
        /// </summary>
        public byte[] UnZipFile(byte[] data)
        {
            // Entry contents are appended in archive order with no separators; the loop stops at
            // the first entry whose compressed size is 0, so later entries are not read.
            MemoryStream source = new MemoryStream(data);
            MemoryStream output = new MemoryStream();
            using (ZipInputStream zip = new ZipInputStream(source))
            {
                ZipEntry entry = null;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    if (entry.CompressedSize == 0L)
                        break;

                    int count;
                    while ((count = zip.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                    }
                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// 将zip文件解压到指定目录
        /// </summary>
        public void UnZipFile(string zipFilePath, string unZipFilePatah)
        {
            using (ZipInputStream zip = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry entry = null;
                while ((entry = zip.GetNextEntry()) != null)
                {
                    // GetFileName drops any folder part of the entry name; directory entries give
                    // an empty name and are skipped.
                    string fileName = Path.GetFileName(entry.Name);
                    if (string.IsNullOrEmpty(fileName))
                        continue;
                    if (entry.CompressedSize == 0L)
                        break;

                    // The target path is plain concatenation, so the directory argument must end
                    // with a separator; File.Create overwrites an existing file.
                    using (FileStream target = File.Create(unZipFilePatah + fileName))
                    {
                        int count;
                        while ((count = zip.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            target.Write(buffer, 0, count);
                        }
                    }
                }
            }
        }
    }
}
