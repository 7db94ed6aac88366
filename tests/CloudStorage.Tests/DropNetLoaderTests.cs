using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using CloudStorage.Common.FileSystem;
using CloudStorage.Common.StorageProvider;
using CloudStorage.Dropbox.StorageProvider;
using SkiaSharp;
using Xunit;

namespace CloudStorage.Tests
{
    public class DropNetLoaderTests
    {
        private const string PHOTO_PATH = "Company5/Active/Job42/JobPhotos/Photo_Q1_D20261214102030_J42_C5.jpg";

        private readonly string m_sToken = Guid.NewGuid().ToString("N");
        private readonly string m_sFolder;

        public DropNetLoaderTests()
        {
            m_sFolder = StubService.OpenAccount(m_sToken, "DisplayName=Test\n");
        }

        private DropNetInitializer Initializer(string sSequence = "1", CloudFileName.CloudFileNameTypeEnum eType = CloudFileName.CloudFileNameTypeEnum.Photo)
        {
            return new DropNetInitializer
            {
                UserToken = m_sToken,
                UserSecret = "",
                CompanyID = "5",
                JobID = "42",
                FileType = eType,
                Date = new DateTime(2026, 12, 14, 10, 20, 30),
                Sequence = sSequence,
                Scheme = "dropbox://"
            };
        }

        private static byte[] Image(int iWidth, int iHeight)
        {
            using (SKBitmap oBitmap = new SKBitmap(iWidth, iHeight))
            {
                oBitmap.Erase(SKColors.Orange);
                return oBitmap.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
            }
        }

        private async Task<DropNetLoader> Uploaded(byte[] byImage)
        {
            DropNetLoader oLoader = new DropNetLoader(Initializer());
            Assert.True(await oLoader.UploadImageToDropbox(byImage));
            return oLoader;
        }

        private static SKSizeI SizeOf(byte[] byJpeg)
        {
            using (SKBitmap oBitmap = SKBitmap.Decode(byJpeg))
            {
                return new SKSizeI(oBitmap.Width, oBitmap.Height);
            }
        }

        [Fact]
        public async Task UploadStoresTheImageUnderItsName()
        {
            byte[] byImage = Image(20, 10);

            await Uploaded(byImage);

            Assert.Equal(byImage, File.ReadAllBytes(Path.Combine(m_sFolder, PHOTO_PATH)));
        }

        [Fact]
        public async Task SchemaURLsNameTheJobsFiles()
        {
            DropNetLoader oLoader = await Uploaded(Image(20, 10));

            Assert.Equal(new List<string> { "dropbox://" + PHOTO_PATH }, await oLoader.GetThumbnailSchemaURLs());
        }

        [Fact]
        public async Task ShareURLsViewOrDownloadTheFile()
        {
            DropNetLoader oLoader = await Uploaded(Image(20, 10));

            string sView = Assert.Single(await oLoader.GetThumbnailShareURLs(false));
            string sDownload = Assert.Single(await oLoader.GetThumbnailShareURLs(true));

            Assert.EndsWith("?dl=0", sView);
            Assert.Equal(sView.Replace("?dl=0", "?dl=1"), sDownload);
            Assert.Equal(Path.Combine(m_sFolder, PHOTO_PATH), new Uri(sView).LocalPath);
        }

        [Fact]
        public async Task ThumbnailListHasOneThumbnailPerImage()
        {
            DropNetLoader oLoader = await Uploaded(Image(200, 100));
            Assert.True(await new DropNetLoader(Initializer("2", CloudFileName.CloudFileNameTypeEnum.Video)).UploadImageToDropbox(new byte[] { 1, 2, 3 }));

            List<byte[]> cThumbnails = await oLoader.GetThumbnailList();

            Assert.Equal(new SKSizeI(64, 32), SizeOf(Assert.Single(cThumbnails)));
        }

        [Fact]
        public async Task ThumbnailOfOneFileHasTheChosenSize()
        {
            DropNetLoader oLoader = await Uploaded(Image(200, 100));

            byte[] byThumbnail = await oLoader.GetThumbnail(oLoader.GenerateFileName(), DropboxThumbnailSize.Large);

            Assert.Equal(new SKSizeI(128, 64), SizeOf(byThumbnail));
        }

        [Fact]
        public async Task EmptyFolderDeletesTheJobsFiles()
        {
            DropNetLoader oLoader = await Uploaded(Image(20, 10));
            Assert.True(await new DropNetLoader(Initializer("2")).UploadImageToDropbox(Image(20, 10)));
            DropboxStorageProvider oProvider = await oLoader.GetDropboxProvider();

            Assert.Equal(StorageResultTypeEnum.Success, await oProvider.emptyFolder(oLoader.GenerateFileName()));

            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(Path.Combine(m_sFolder, PHOTO_PATH))));
        }

        [Fact]
        public async Task RefusedTokenUploadsNothingAndListsNoURLs()
        {
            DropNetInitializer oInitializer = Initializer();
            oInitializer.UserToken = "refused-token";
            DropNetLoader oLoader = new DropNetLoader(oInitializer);

            Assert.False(await oLoader.UploadImageToDropbox(Image(20, 10)));
            Assert.Empty(await oLoader.GetThumbnailSchemaURLs());
            Assert.Empty(await oLoader.GetThumbnailShareURLs());
        }

        [Fact]
        public async Task NullImageIsNotUploaded()
        {
            Assert.False(await new DropNetLoader(Initializer()).UploadImageToDropbox(null));
            Assert.False(Directory.Exists(Path.Combine(m_sFolder, "Company5")));
        }

        [Fact]
        public async Task NullInitializerMakesNoCall()
        {
            DropNetLoader oLoader = new DropNetLoader(null);

            Assert.Empty(await oLoader.GetThumbnailSchemaURLs());
            Assert.Empty(await oLoader.GetThumbnailShareURLs());
            Assert.Null(await oLoader.GetThumbnailList());
            Assert.Null(await oLoader.GetThumbnail(null, DropboxThumbnailSize.Small));
        }
    }
}
