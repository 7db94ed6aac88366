using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using CloudStorage.Common.Diagnostics;
using CloudStorage.Common.FileSystem;
using CloudStorage.Common.StorageProvider;
using Dropbox.Api;
using Dropbox.Api.Files;
using Dropbox.Api.Sharing;
using Dropbox.Api.Stone;
using Dropbox.Api.Users;

namespace CloudStorage.Dropbox.StorageProvider
{
	/// <summary>
	/// One Dropbox account, reached through Dropbox's SDK with the user's access token; every call
	/// but Login needs a successful Login first.
	/// </summary>
	public class DropboxStorageProvider : CloudStorageProvider
	{
		#region Protected Member Variables
		protected string m_sUserToken;
		protected string m_sUserSecret;
		protected DropboxClient m_oClient;
		#endregion

		#region Constructors and Destructor
		/// <summary>
		/// Dropbox's client takes the token alone; the secret is kept as given.
		/// </summary>
		public DropboxStorageProvider(string sUserToken, string sUserSecret)
			: base(CLOUD_STORAGE_PROVIDER_DROPBOX)
		{
			Logger.Trace("[DropboxStorageProvider:DropboxStorageProvider]");

			m_sUserToken = sUserToken;
			m_sUserSecret = sUserSecret;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Opens the client and reads the account; false when the token is refused.
		/// </summary>
		public async Task<bool> Login()
		{
			bool bSuccess = false;

			Logger.Trace("[DropboxStorageProvider:Login]");
			try
			{
				m_oClient = new DropboxClient(m_sUserToken);
				FullAccount oAccount = await m_oClient.Users.GetCurrentAccountAsync();
				Logger.Trace("[DropboxStorageProvider:Login] oAccount.AccountId=" + oAccount.AccountId);
				bSuccess = true;
			}
			catch (Exception E)
			{
				Logger.Trace("[DropboxStorageProvider:Login] EXCEPTION E=" + E.ToString());
			}
			Logger.Trace("[DropboxStorageProvider:Login] bSuccess=" + bSuccess);
			return bSuccess;
		}

		public override Task<List<CloudFileName>> ListFiles(CloudFolderName oCloudFolderName)
		{
			return ListFiles(oCloudFolderName, false);
		}

		/// <summary>
		/// The files, not the folders, under the folder's remote path; null when the listing fails.
		/// </summary>
		public override async Task<List<CloudFileName>> ListFiles(CloudFolderName oCloudFolderName, bool bRecursive)
		{
			List<CloudFileName> cFileNames = null;

			Logger.Trace("[DropboxStorageProvider:ListFiles] oCloudFolderName=" + oCloudFolderName);
			try
			{
				ListFolderResult oResult = await m_oClient.Files.ListFolderAsync(oCloudFolderName.getRemotePath().TrimEnd('/'), bRecursive);
				cFileNames = new List<CloudFileName>();
				foreach (Metadata oEntry in oResult.Entries)
				{
					if (oEntry.IsFile)
					{
						cFileNames.Add(new CloudFileName(oEntry.PathDisplay));
					}
				}
				Logger.Trace("[DropboxStorageProvider:ListFiles] cFileNames.Count=" + cFileNames.Count);
			}
			catch (Exception E)
			{
				Logger.Trace("[DropboxStorageProvider:ListFiles] EXCEPTION E=" + E.ToString());
			}
			return cFileNames;
		}

		/// <summary>
		/// A shared link for each file under the folder; with bDirectDownload the link downloads the
		/// file itself. Null when the listing or a link fails.
		/// </summary>
		public async Task<List<string>> ListShareURLs(CloudFolderName oCloudFolderName, bool bRecursive, bool bDirectDownload)
		{
			List<string> cURLs = null;

			Logger.Trace("[DropboxStorageProvider:ListShareURLs] bDirectDownload=" + bDirectDownload);
			List<CloudFileName> cFileNames = await ListFiles(oCloudFolderName, bRecursive);
			if (cFileNames != null)
			{
				try
				{
					cURLs = new List<string>();
					foreach (CloudFileName oFileName in cFileNames)
					{
						SharedLinkMetadata oLink = await m_oClient.Sharing.CreateSharedLinkWithSettingsAsync(oFileName.getRemoteAbsolutePath());
						cURLs.Add(bDirectDownload ? oLink.Url.Replace("dl=0", "dl=1") : oLink.Url);
					}
				}
				catch (Exception E)
				{
					Logger.Trace("[DropboxStorageProvider:ListShareURLs] EXCEPTION E=" + E.ToString());
					cURLs = null;
				}
			}
			return cURLs;
		}

		/// <summary>
		/// The thumbnail of each file under the folder at Dropbox's default size; a file with no
		/// thumbnail, such as a video, is left out.
		/// </summary>
		public override async Task<List<byte[]>> ListFileThumbnails(CloudFolderName oCloudFolderName, bool bRecursive)
		{
			List<byte[]> cThumbnails = null;

			Logger.Trace("[DropboxStorageProvider:ListFileThumbnails] oCloudFolderName=" + oCloudFolderName);
			List<CloudFileName> cFileNames = await ListFiles(oCloudFolderName, bRecursive);
			if (cFileNames != null)
			{
				cThumbnails = new List<byte[]>();
				foreach (CloudFileName oFileName in cFileNames)
				{
					byte[] byThumbnail = await GetThumbnail(oFileName.getRemoteAbsolutePath(), null);
					if (byThumbnail != null)
					{
						cThumbnails.Add(byThumbnail);
					}
				}
				Logger.Trace("[DropboxStorageProvider:ListFileThumbnails] cThumbnails.Count=" + cThumbnails.Count);
			}
			return cThumbnails;
		}

		public async Task<byte[]> GetFileThumbnail(CloudFileName oCloudFileName, DropboxThumbnailSize eThumbnailSize)
		{
			Logger.Trace("[DropboxStorageProvider:GetFileThumbnail] eThumbnailSize=" + eThumbnailSize);
			return await GetThumbnail(oCloudFileName.getRemoteAbsolutePath(), eThumbnailSize.ConvertToNative());
		}

		/// <summary>
		/// Uploads the file's bytes to its remote absolute path, overwriting what is there.
		/// </summary>
		public override async Task<StorageResultTypeEnum> PutFile(CloudFile oFile, CloudFileName oFileName)
		{
			StorageResultTypeEnum eResult = StorageResultTypeEnum.ErrorGeneral;

			Logger.Trace("[DropboxStorageProvider:PutFile] oFileName=" + oFileName);
			try
			{
				using (MemoryStream oStream = new MemoryStream(oFile.Bytes))
				{
					FileMetadata oMetadata = await m_oClient.Files.UploadAsync(oFileName.getRemoteAbsolutePath(), WriteMode.Overwrite.Instance, body: oStream);
					Logger.Trace("[DropboxStorageProvider:PutFile] oMetadata.PathDisplay=" + oMetadata.PathDisplay);
				}
				eResult = StorageResultTypeEnum.Success;
			}
			catch (Exception E)
			{
				Logger.Trace("[DropboxStorageProvider:PutFile] EXCEPTION E=" + E.ToString());
			}
			Logger.Trace("[DropboxStorageProvider:PutFile] eResult=" + eResult);
			return eResult;
		}

		public override async Task<StorageResultTypeEnum> DeleteFile(CloudFileName oFilename)
		{
			StorageResultTypeEnum eResult = StorageResultTypeEnum.ErrorGeneral;

			Logger.Trace("[DropboxStorageProvider:DeleteFile] oFilename=" + oFilename);
			try
			{
				DeleteResult oResult = await m_oClient.Files.DeleteV2Async(oFilename.getRemoteAbsolutePath());
				Logger.Trace("[DropboxStorageProvider:DeleteFile] oResult.Metadata.PathDisplay=" + oResult.Metadata.PathDisplay);
				eResult = StorageResultTypeEnum.Success;
			}
			catch (Exception E)
			{
				Logger.Trace("[DropboxStorageProvider:DeleteFile] EXCEPTION E=" + E.ToString());
			}
			Logger.Trace("[DropboxStorageProvider:DeleteFile] eResult=" + eResult);
			return eResult;
		}
		#endregion

		#region Protected Methods
		/// <summary>
		/// The file's thumbnail as JPEG, at Dropbox's default size where oSize is null; null when
		/// Dropbox makes none.
		/// </summary>
		protected async Task<byte[]> GetThumbnail(string sPath, ThumbnailSize oSize)
		{
			byte[] byThumbnail = null;

			Logger.Trace("[DropboxStorageProvider:GetThumbnail] sPath=" + sPath);
			try
			{
				using (IDownloadResponse<FileMetadata> oResponse = await m_oClient.Files.GetThumbnailAsync(sPath, ThumbnailFormat.Jpeg.Instance, oSize))
				{
					byThumbnail = await oResponse.GetContentAsByteArrayAsync();
				}
				Logger.Trace("[DropboxStorageProvider:GetThumbnail] byThumbnail.Length=" + byThumbnail.Length);
			}
			catch (Exception E)
			{
				Logger.Trace("[DropboxStorageProvider:GetThumbnail] EXCEPTION E=" + E.ToString());
			}
			return byThumbnail;
		}
		#endregion
	}
}
