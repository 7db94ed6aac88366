/*
 * Uploads an image to Dropbox and fetches listings, share URLs and thumbnails for the file name
 * built from the fields of the initializer passed to the constructor. Each public operation builds
 * that name with GenerateFileName, then calls a FromDropbox helper. The helper gets a freshly
 * logged-in provider from GetDropboxProvider and returns null or an empty result when login fails.
 * GetThumbnailList and GetThumbnail keep their last result in member fields. GenerateFileName,
 * GenerateFileNameOnly and GetDropboxProvider read the initializer without a null check, so it
 * must be non-null before they run.
 */
using System;
using System.Threading.Tasks;

using CloudStorage.Common.Diagnostics;
using CloudStorage.Common.FileSystem;
using CloudStorage.Common.StorageProvider;

namespace CloudStorage.Dropbox.StorageProvider
{
	public class DropNetLoader
	{
		#region Protected Member Variables
		protected string m_sImageFilePath;
		protected System.Collections.Generic.List<CloudFileName> m_oCloudFileListing;
		protected DropNetInitializer m_oDropBoxInitializer;
		/// <summary>
		/// Holds the result of the most recent GetThumbnailList call and is returned as-is when the
		/// initializer is null, so it stays null until a fetch has run.
		/// </summary>
		protected System.Collections.Generic.List<byte[]> m_oThumbnailListing;
		protected System.Collections.Generic.List<byte[]> m_oDownloadThumbnailList;
		/// <summary>
		/// Holds the result of the most recent GetThumbnail call, with the same null rule as the
		/// thumbnail listing field.
		/// </summary>
		protected byte[] m_oThumbnail;
		protected System.Collections.Generic.List<string> m_lDownloadFileList = new System.Collections.Generic.List<string>();
		#endregion

		#region Constructors and Destructor
		public DropNetLoader(DropNetInitializer oDropNetInitializer)
		{
			Logger.Trace("[DropNetLoader:DropNetLoader]");

			m_oDropBoxInitializer = oDropNetInitializer;
		}
		#endregion

		#region Public Methods
		public async Task<System.Collections.Generic.List<string>> GetThumbnailSchemaURLs()
		{
			System.Collections.Generic.List<string> sURLs = new System.Collections.Generic.List<string>();

			Logger.Trace("[DropNetLoader:GetThumbnailSchemaURLs]");
			if (m_oDropBoxInitializer != null)
			{
				// The generated file name is passed as the folder to list, non-recursively.
				System.Collections.Generic.List<CloudFileName> oCloudFileList = await GetFileListFromDropbox(GenerateFileName(), false);
				if(oCloudFileList != null)
				{
					foreach (CloudFileName oCloudFile in oCloudFileList)
					{
						// Substring(1) drops the first character of the remote path, so the path
						// must be non-empty. For a path "/a/b.jpg" the URL is the scheme followed
						// by "a/b.jpg".
						sURLs.Add(m_oDropBoxInitializer.Scheme + oCloudFile.getRemoteAbsolutePath().Substring(1));
					}
				}
			}
			DumpURLs(sURLs, "GetThumbnailSchemaURLs SCHEMA ->");
			Logger.Trace("[DropNetLoader:GetThumbnailSchemaURLs] Done");

			return sURLs;
		}

		public async Task<System.Collections.Generic.List<string>> GetThumbnailShareURLs(bool bDirectDownload = true)
		{
			System.Collections.Generic.List<string> sURLs = new System.Collections.Generic.List<string>();

			Logger.Trace("[DropNetLoader:GetThumbnailShareURLs]");
			if (m_oDropBoxInitializer != null)
			{
				// A null result from the helper leaves the empty list created above, so callers
				// never receive null.
				System.Collections.Generic.List<string> oList = await GetFileURLsFromDropbox(GenerateFileName(), false, bDirectDownload);
				if (oList != null)
				{
					sURLs = oList;
				}
			}
			DumpURLs(sURLs, "GetThumbnailShareURLs SHARE ->");
			Logger.Trace("[DropNetLoader:GetThumbnailShareURLs] Done");

			return sURLs;
		}
		/// <summary>
		/// Logs each URL with a zero-based index, or logs one EMPTY or NULL line, so an empty
		/// result and a failed one can be told apart in the trace.
		/// </summary>
		protected void DumpURLs(System.Collections.Generic.List<string> oURLs, string sLabel)
		{
			int i;

			if (oURLs != null)
			{
				if (oURLs.Count > 0)
				{
					i = 0;
					foreach (string sURL in oURLs)
					{
						Logger.Trace("[DropNetLoader:DumpURLs] " + sLabel + " sURLs(" + i + ")=" + sURL);
						i++;
					}
				}
				else
				{
					Logger.Trace("[DropNetLoader:DumpURLs] " + sLabel + " is EMPTY");
				}
			}
			else
			{
				Logger.Trace("[DropNetLoader:DumpURLs] " + sLabel + " is NULL");
			}
		}

		/// <summary>
		/// Returns a list of byte arrays (thumbnails) from the folder on dropbox
		/// </summary>
		/// <returns></returns>
		public async Task<System.Collections.Generic.List<byte[]>> GetThumbnailList()
		{
			Logger.Trace("[DropNetLoader:GetThumbnailList]");
			if (m_oDropBoxInitializer != null)
			{
				// Each call fetches again and overwrites the cached list. A null initializer skips
				// the fetch and returns whatever an earlier call left.
				m_oThumbnailListing = await GetThumbnailsFromDropbox(GenerateFileName(), false);
			}

			return m_oThumbnailListing;
		}

		/// <summary>
		/// Returns thumbnail byte(s) from file on dropbox
		/// </summary>
		/// <param name="oCloudFileName"></param>
		/// <returns></returns>
		public async Task<byte[]> GetThumbnail(CloudFileName oCloudFileName, DropboxThumbnailSize eThumbnailSize)
		{
			Logger.Trace("[DropNetLoader:GetThumbnail]");
			if (m_oDropBoxInitializer != null)
			{
				// Overwrites the cached thumbnail. It becomes null when login fails, while a null
				// initializer keeps the previous value.
				m_oThumbnail = await GetThumbnailFromDropbox(oCloudFileName, eThumbnailSize, false);
			}
			return m_oThumbnail;
		}

		public async Task<bool> UploadImageToDropbox(byte[] oImage)
		{
			bool bSuccess = false;

			Logger.Trace("[DropNetLoader:UploadImageToDropbox]");
			if (oImage != null)
			{
				Logger.Trace("[DropNetLoader:UploadImageToDropbox] Image Upload");
				// Uploads under the name generated from the initializer's current fields. Changing
				// those fields before a later listing call makes that call look at a different
				// name.
				bSuccess = await UploadFileToDropbox(new CloudFile(oImage), GenerateFileName());
			}
			else
			{
				Logger.Trace("[DropNetLoader:UploadImageToDropbox] No Image");
			}
			Logger.Trace("[DropNetLoader:UploadImageToDropbox] bSuccess=" + bSuccess);
			return bSuccess;
		}

		public CloudFileName GenerateFileName()
		{
			CloudFileName oCloudFileName = null;

			// The name is built from ten initializer fields in this fixed order, and every upload
			// and lookup targets the name produced here.
			oCloudFileName = new CloudFileName(
				m_oDropBoxInitializer.FileType,
				m_oDropBoxInitializer.CompanyID,
				m_oDropBoxInitializer.SessionID,
				m_oDropBoxInitializer.MasterJobID,
				m_oDropBoxInitializer.JobID,
				m_oDropBoxInitializer.Date,
				m_oDropBoxInitializer.Sequence,
				m_oDropBoxInitializer.Abbreviation,
				m_oDropBoxInitializer.ViolationID,
				m_oDropBoxInitializer.TemporaryID);

			return oCloudFileName;
		}

		public string GenerateFileNameOnly()
		{
			CloudFileName oCloudFileName = null;

			oCloudFileName = new CloudFileName(
											   m_oDropBoxInitializer.FileType,
											   m_oDropBoxInitializer.CompanyID,
											   m_oDropBoxInitializer.SessionID,
											   m_oDropBoxInitializer.MasterJobID,
											   m_oDropBoxInitializer.JobID,
											   m_oDropBoxInitializer.Date,
											   m_oDropBoxInitializer.Sequence,
											   m_oDropBoxInitializer.Abbreviation,
											   m_oDropBoxInitializer.ViolationID,
											   m_oDropBoxInitializer.TemporaryID);
			// Keeps only the text before the first extension delimiter, so a name of "x", the
			// delimiter, then "y" yields "x". The name must contain the delimiter, since IndexOf
			// returns -1 otherwise and Substring(0, -1) throws.
			string sFileName = oCloudFileName.FileName.Substring(0, oCloudFileName.FileName.IndexOf(CloudFolderName.FILE_EXTENSION_DELIMITER));
			return sFileName;
		}

		/// <summary>
		/// Returns the dropbox session (provider)
		/// </summary>
		/// <returns></returns>
		public async Task<DropboxStorageProvider> GetDropboxProvider()
		{
			DropboxStorageProvider oProvider = null;
			bool bSuccess;

			// A new provider is created and logged in on every call, so each operation makes its
			// own login and no session is reused between calls.
			oProvider = new DropboxStorageProvider(
				m_oDropBoxInitializer.UserToken,
				m_oDropBoxInitializer.UserSecret);

			bSuccess = await oProvider.Login();

			Logger.Trace("[DropNetLoader:GetDropboxProvider] bSuccess=" + bSuccess);
			// Null signals a failed login, and every helper below checks for it and skips the
			// remote call.
			return (bSuccess ? oProvider : null);
		}

		/// <summary>
		/// Returns a list of CloudFileNames from the dropbox folder
		/// </summary>
		/// <param name="oCloudFolderName"></param>
		/// <param name="bRecursive"></param>
		/// <returns></returns>
		public async Task<System.Collections.Generic.List<CloudFileName>> GetFileListFromDropbox(CloudFolderName oCloudFolderName, bool bRecursive)
		{
			DropboxStorageProvider oProvider = null;
			// Stays null when login fails, unlike the URL and thumbnail helpers below, which
			// default to an empty list.
			System.Collections.Generic.List<CloudFileName> oCloudFileList = null;

			Logger.Trace("[DropNetLoader:GetFileListFromDropbox] oCloudFolderName=" + oCloudFolderName);
			oProvider = await GetDropboxProvider();
			if (oProvider != null)
			{
				oCloudFileList = await oProvider.ListFiles(oCloudFolderName, bRecursive);
			}
			Logger.Trace("[DropNetLoader:GetFileListFromDropbox] oCloudFileList=" + oCloudFileList);
			return oCloudFileList;
		}

		/// <summary>
		/// Returns a list of URLs from the dropbox folder
		/// </summary>
		/// <param name="oCloudFolderName"></param>
		/// <param name="bRecursive"></param>
		/// <returns></returns>
		public async Task<System.Collections.Generic.List<string>> GetFileURLsFromDropbox(CloudFolderName oCloudFolderName, bool bRecursive, bool bDirectDownload = true)
		{
			DropboxStorageProvider oProvider = null;
			// Starts as an empty list so a failed login still returns a non-null value.
			System.Collections.Generic.List<string> oURLs = new System.Collections.Generic.List<string>();

			Logger.Trace("[DropNetLoader:GetFileURLsFromDropbox] oCloudFolderName=" + oCloudFolderName);
			oProvider = await GetDropboxProvider();
			if (oProvider != null)
			{
				// Replaces the default list with the provider's result.
				oURLs = await oProvider.ListShareURLs(oCloudFolderName, bRecursive, bDirectDownload);
			}
			Logger.Trace("[DropNetLoader:GetFileURLsFromDropbox] oURLs=" + oURLs);
			return oURLs;
		}

		public async Task<System.Collections.Generic.List<byte[]>> GetThumbnailsFromDropbox(CloudFolderName oCloudFolderName, bool bRecursive)
		{
			DropboxStorageProvider oProvider = null;
			// Starts as an empty list so a failed login returns no thumbnails instead of null.
			System.Collections.Generic.List<byte[]> oThumbnails = new System.Collections.Generic.List<byte[]>();

			Logger.Trace("[DropNetLoader:GetThumbnailsFromDropbox] oCloudFolderName=" + oCloudFolderName);
			oProvider = await GetDropboxProvider();
			if (oProvider != null)
			{
				oThumbnails = await oProvider.ListFileThumbnails(oCloudFolderName, bRecursive);
			}
			Logger.Trace("[DropNetLoader:GetThumbnailsFromDropbox] oThumbnails=" + oThumbnails);
			return oThumbnails;
		}

		/// <summary>
		/// Returns the thumbnail bytes of a file on dropbox
		/// </summary>
		/// <param name="oCloudFileName"></param>
		/// <param name="eThumbnailSize"></param>
		/// <param name="bRecursive"></param>
		/// <returns></returns>
		public async Task<byte[]> GetThumbnailFromDropbox(CloudFileName oCloudFileName, DropboxThumbnailSize eThumbnailSize, bool bRecursive)
		{
			DropboxStorageProvider oProvider = null;
			// Stays null when login fails, which GetThumbnail then stores as its cached value.
			byte[] oThumbnails = null;

			Logger.Trace("[DropNetLoader:GetThumbnailFromDropbox] oCloudFileName=" + oCloudFileName);
			oProvider = await GetDropboxProvider();
			if (oProvider != null)
			{
				oThumbnails = await oProvider.GetFileThumbnail(oCloudFileName, eThumbnailSize);
			}
			Logger.Trace("[DropNetLoader:GetThumbnailFromDropbox] oThumbnails=" + oThumbnails);
			return oThumbnails;
		}

		/// <summary>
		/// Uploads a file and its associated information to the dropbox
		/// </summary>
		/// <param name="oFile"></param>
		/// <param name="oCloudFileName"></param>
		/// <returns></returns>
		protected async Task<bool> UploadFileToDropbox(CloudFile oFile, CloudFileName oCloudFileName)
		{
			DropboxStorageProvider oProvider = null;
			StorageResultTypeEnum eResult;
			bool bSuccess = false;

			Logger.Trace("[DropNetLoader:UploadFileToDropbox] oFile=" + oFile);
			Logger.Trace("[DropNetLoader:UploadFileToDropbox] oCloudFileName=" + oCloudFileName);
			oProvider = await GetDropboxProvider();
			if (oProvider != null)
			{
				// Only StorageResultTypeEnum.Success counts as success. Any other result, or a
				// failed login, gives false.
				eResult = await oProvider.PutFile(oFile, oCloudFileName);
				if (eResult == StorageResultTypeEnum.Success)
				{
					bSuccess = true;
				}
				Logger.Trace("[DropNetLoader:UploadFileToDropbox] eResult=" + eResult);
			}
			Logger.Trace("[DropNetLoader:UploadFileToDropbox] bSuccess=" + bSuccess);
			return bSuccess;
		}
		#endregion
	}
}
