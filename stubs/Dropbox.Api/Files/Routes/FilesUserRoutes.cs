// Stand-in for Dropbox's SDK and service (see README.md): the account's files, kept in its
// folder on this machine; thumbnails are made with SkiaSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Dropbox.Api.Stone;
using SkiaSharp;

namespace Dropbox.Api.Files.Routes
{
    public class FilesUserRoutes
    {
        private readonly StubAccount m_oAccount;

        internal FilesUserRoutes(StubAccount oAccount)
        {
            m_oAccount = oAccount;
        }

        public Task<ListFolderResult> ListFolderAsync(string path, bool recursive = false)
        {
            string sFolder = m_oAccount.LocalPath(path);
            if (!Directory.Exists(sFolder))
            {
                throw new DirectoryNotFoundException("path/not_found/: " + path);
            }
            List<Metadata> cEntries = new List<Metadata>();
            SearchOption eOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string sEntry in Directory.EnumerateFileSystemEntries(sFolder, "*", eOption))
            {
                cEntries.Add(m_oAccount.Describe(sEntry));
            }
            return Task.FromResult(new ListFolderResult { Entries = cEntries });
        }

        public async Task<FileMetadata> UploadAsync(string path, WriteMode mode = null, Stream body = null)
        {
            string sFile = m_oAccount.LocalPath(path);
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            using (FileStream oStream = new FileStream(sFile, FileMode.Create, FileAccess.Write))
            {
                await body.CopyToAsync(oStream);
            }
            return (FileMetadata)m_oAccount.Describe(sFile);
        }

        /// <summary>
        /// The stored image scaled down to fit within the size (64x64 where none is given),
        /// keeping its proportions, as JPEG.
        /// </summary>
        public Task<IDownloadResponse<FileMetadata>> GetThumbnailAsync(string path, ThumbnailFormat format = null, ThumbnailSize size = null)
        {
            string sFile = m_oAccount.ExistingFile(path);
            ThumbnailSize oSize = size ?? ThumbnailSize.W64h64.Instance;
            using (SKBitmap oImage = SKBitmap.Decode(sFile))
            {
                if (oImage == null)
                {
                    throw new InvalidDataException("unsupported_image: " + path);
                }
                double dScale = Math.Min(1.0, Math.Min((double)oSize.Width / oImage.Width, (double)oSize.Height / oImage.Height));
                SKImageInfo oInfo = new SKImageInfo(Math.Max(1, (int)Math.Round(oImage.Width * dScale)), Math.Max(1, (int)Math.Round(oImage.Height * dScale)));
                using (SKBitmap oThumbnail = oImage.Resize(oInfo, new SKSamplingOptions(SKFilterMode.Linear)))
                using (SKData oData = oThumbnail.Encode(SKEncodedImageFormat.Jpeg, 90))
                {
                    IDownloadResponse<FileMetadata> oResponse = new DownloadResponse<FileMetadata>(oData.ToArray());
                    return Task.FromResult(oResponse);
                }
            }
        }

        public Task<DeleteResult> DeleteV2Async(string path)
        {
            string sFile = m_oAccount.ExistingFile(path);
            Metadata oMetadata = m_oAccount.Describe(sFile);
            File.Delete(sFile);
            return Task.FromResult(new DeleteResult { Metadata = oMetadata });
        }
    }
}
