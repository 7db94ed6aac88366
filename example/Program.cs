using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using CloudStorage.Common.FileSystem;
using CloudStorage.Dropbox.StorageProvider;

namespace CloudStorage.Example
{
    /// <summary>
    /// Uploads one job photo through DropNetLoader, prints the job folder's URLs and writes its
    /// thumbnails to files. Arguments: token, company id, job id, image file.
    /// </summary>
    public class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: <token> <company id> <job id> <image file>");
                return 2;
            }
            DropNetLoader oLoader = new DropNetLoader(new DropNetInitializer
            {
                UserToken = args[0],
                CompanyID = args[1],
                JobID = args[2],
                FileType = CloudFileName.CloudFileNameTypeEnum.Photo,
                Date = DateTime.Today,
                Sequence = "1",
                Scheme = "dropbox://"
            });

            bool bUploaded = await oLoader.UploadImageToDropbox(File.ReadAllBytes(args[3]));
            Console.WriteLine("Uploaded: " + bUploaded);
            Print("Schema URL", await oLoader.GetThumbnailSchemaURLs());
            Print("Share URL", await oLoader.GetThumbnailShareURLs(false));
            Print("Download URL", await oLoader.GetThumbnailShareURLs(true));

            List<byte[]> cThumbnails = await oLoader.GetThumbnailList();
            for (int i = 0; cThumbnails != null && i < cThumbnails.Count; i++)
            {
                string sFile = "thumbnail" + i + ".jpg";
                File.WriteAllBytes(sFile, cThumbnails[i]);
                Console.WriteLine("Thumbnail: " + sFile);
            }
            return bUploaded ? 0 : 1;
        }

        private static void Print(string sLabel, List<string> cURLs)
        {
            foreach (string sURL in cURLs)
            {
                Console.WriteLine(sLabel + ": " + sURL);
            }
        }
    }
}
