/*
 * Downloads a set of addresses one after another into DownloadInfo records, and identifies a
 * file's type from its first two bytes. BatchDownload never throws for a bad address: any
 * exception during download or name parsing marks that record as Error and the loop moves on to
 * the next address.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VALRETEC.BLL
{
    internal static class ImageUtility
    {
        /// <summary>
        /// 依次下载各地址，下载失败的标为 Error.
        /// </summary>
        public static IEnumerable<DownloadInfo> BatchDownload(IEnumerable<string> urls)
        {
            // The list is filled eagerly, so every download has finished before the method
            // returns.
            var list = new List<DownloadInfo>();
            foreach (var url in urls)
            {
                // Waiting is only a starting value; every record that reaches the list has been
                // set to Success or Error.
                var info = new DownloadInfo { UriString = url, Status = DownloadStatus.Waiting };
                try
                {
                    info.FileBytes = WebUtility.DownloadData(url);
                    // LocalPath excludes the query string, so GetFileName keeps only the last path
                    // segment; if this line throws after the download, FileBytes is already set
                    // but Status is Error, so callers should test Status.
                    info.FileName = Path.GetFileName(new Uri(url).LocalPath);
                    info.Status = DownloadStatus.Success;
                }
                catch (Exception)
                {
                    info.Status = DownloadStatus.Error;
                }
                list.Add(info);
            }
            return list;
        }

        /// <summary>
        /// 按前两个字节判断文件类型，不认识时为 None.
        /// </summary>
        public static FileType GetFileType(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 2)
                return FileType.None;
            // The two bytes are joined as decimal text and then parsed, so bytes 1 and 23 give the
            // text "123" and the value 123, which is kept only when FileType defines it.
            var value = int.Parse(bytes[0].ToString() + bytes[1]);
            return Enum.IsDefined(typeof(FileType), value) ? (FileType)value : FileType.None;
        }
    }

    internal class DownloadInfo
    {
        public string UriString { get; set; }

        public DownloadStatus Status { get; set; }

        /// <summary>
        /// 下载的文件名（取自地址）
        /// </summary>
        public string FileName { get; set; }

        public byte[] FileBytes { get; set; }
    }
}
