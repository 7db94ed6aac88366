/*
 * Describes a remote storage folder for a company's records and builds its path string from the
 * folder type and ids. Built from ids, the object is valid when a company id and a known type are
 * present, and the generated path is cached in FilePath. Built from a path string, it infers the
 * type from which folder-name constant the directory part contains. getRemotePath regenerates the
 * path from the current fields on each call, so it follows later property changes while FilePath
 * does not.
 */
using System;

namespace CloudStorage.Common.FileSystem
{
    [Serializable]
    public class CloudFolderName
    {
        /// <summary>
        /// Unknown (0) is the field's default and the only value IsValidFoldertype rejects.
        /// </summary>
        public enum CloudFolderNameTypeEnum : int
        {
            Unknown = 0,
            Job = 1,
            Invoice = 2,
            Photo = 3,
            Signature = 4,
            JobDocs = 5,
            SessionDocs = 6,
            CompanyDocs = 7,
            ViolationPhotos = 8
        }

        /// <summary>
        /// These names serve both to build paths and, by substring search, to recognise them when
        /// parsing.
        /// </summary>
        public const String FOLDER_NAME_COMPANY = "Company";
        public const String FOLDER_NAME_ACTIVE = "Active";
        public const String FOLDER_NAME_SESSION = "DriverSession";
        public const String FOLDER_NAME_JOB = "Job";
        public const String FOLDER_NAME_JOB_PHOTOS = "JobPhotos";
        public const String FOLDER_NAME_JOB_SIGNATURE = "Signatures";
        public const String FOLDER_NAME_JOB_INVOICE = "Invoices";
        public const String FOLDER_NAME_JOB_DOCS = "JobDocs";
        public const String FOLDER_NAME_SESSION_DOCS = "DriverSessionDocs";
        public const String FOLDER_NAME_COMPANY_DOCS = "CompanyDocs";
        public const String FOLDER_NAME_VIOLATION = "Violation";
        public const String FOLDER_NAME_VIOLATION_PHOTOS = "ViolationPhotos";

        /// <summary>
        /// Generated paths use forward slashes only, independent of the platform's directory
        /// separator.
        /// </summary>
        public const String FOLDER_DELIMITER = "/";
        public const String FILE_EXTENSION_DELIMITER = ".";

        /// <summary>
        /// Set by the constructors, but the public setter lets callers change it without
        /// re-validating.
        /// </summary>
        protected bool m_bValid;
        protected CloudFolderNameTypeEnum m_eFolderType;
        /// <summary>
        /// Ids default to empty rather than null; the public constructor stores whatever it is
        /// given, including null.
        /// </summary>
        protected String m_sCompanyId = "";
        protected String m_sSessionId = "";
        protected String m_sMasterJobId = "";
        protected String m_sJobId = "";
        /// <summary>
        /// Holds the generated path for an id-built object, or the directory part of the parsed
        /// name for a path-built one; it is not recomputed when ids change.
        /// </summary>
        protected String m_sPath = "";
        protected String m_sViolationId = "";
        protected String m_sTemporaryId = "";

        public bool Valid
        {
            get { return m_bValid; }
            set { m_bValid = value; }
        }
        public CloudFolderNameTypeEnum FolderType
        {
            get { return m_eFolderType; }
            set { m_eFolderType = value; }
        }
        public String CompanyId
        {
            get { return m_sCompanyId; }
            set { m_sCompanyId = value; }
        }
        public String SessionId
        {
            get { return m_sSessionId; }
            set { m_sSessionId = value; }
        }
        public String MasterJobId
        {
            get { return m_sMasterJobId; }
            set { m_sMasterJobId = value; }
        }
        public String JobId
        {
            get { return m_sJobId; }
            set { m_sJobId = value; }
        }
        public String FilePath
        {
            get { return m_sPath; }
            set { m_sPath = value; }
        }
        public String ViolationId
        {
            get { return m_sViolationId; }
            set { m_sViolationId = value; }
        }
        public String TemporaryId
        {
            get { return m_sTemporaryId; }
            set { m_sTemporaryId = value; }
        }

        protected CloudFolderName()
        {
        }

        /// <summary>
        /// The generated path draws only on the company, session, violation and job ids, chosen by
        /// type.
        /// </summary>
        public CloudFolderName(CloudFolderNameTypeEnum eFolderType, String sCompanyId, String sSessionId, string sMasterJobId, String sJobId, String sViolationId, String sTemporaryId)
        {
            CloudStorage.Common.Diagnostics.Logger.Trace("[CloudFolderName:CloudFolderName]");
            m_eFolderType = eFolderType;
            m_sCompanyId = sCompanyId;
            m_sSessionId = sSessionId;
            m_sMasterJobId = sMasterJobId;
            m_sJobId = sJobId;
            m_sViolationId = sViolationId;
            m_sTemporaryId = sTemporaryId;
            m_bValid = Validate();
            // Only a valid object gets a path; an invalid one keeps FilePath empty.
            if (m_bValid)
            {
                m_sPath = generateQualifiedFoldername();
            }
        }

        protected CloudFolderName(string sFolderName)
        {
            // Validity here reflects only whether the path named a recognised folder type; no ids
            // are extracted from the path, so CompanyId and the others stay empty.
            m_bValid = ParseFolderName(sFolderName);
            Validate();
        }

        /// <summary>
        /// Only the company id and the type are checked, so a Job folder with an empty job id still
        /// passes and yields a segment of just Job followed by the delimiter.
        /// </summary>
        protected bool Validate()
        {
            bool bValid = false;
            
            if (m_sCompanyId != null && m_sCompanyId.Length > 0 && IsValidFoldertype(m_eFolderType))
            {
                bValid = true;
            }
            Common.Diagnostics.Logger.Trace("[CloudFolderName:Validate] bValid=" + bValid);
            return bValid;
        }

        public static bool IsValidFoldertype(CloudFolderNameTypeEnum eFolderType)
        {
            bool bValid = false;

            if (eFolderType != CloudFolderName.CloudFolderNameTypeEnum.Unknown)
            {
                bValid = true;
            }
            Common.Diagnostics.Logger.Trace("[CloudFolderName:IsValidFoldertype] bValid=" + bValid);
            return bValid;
        }

        /// <summary>
        /// Returns false and leaves the type Unknown when the input is null (GetDirectoryName then
        /// returns null) or when the directory names none of the constants.
        /// </summary>
        protected bool ParseFolderName(string sFolderName)
        {
            bool bSuccess = false;

            // The final segment is dropped as a file name, so the type is read from the folder
            // holding the file.
            m_sPath = System.IO.Path.GetDirectoryName(sFolderName);
            if (m_sPath != null)
            {
                // Tests run in a fixed order and the first match wins; names containing another
                // name come first, so /Company12/Active/Job34/JobPhotos/img.jpg, which also
                // contains Job, resolves to Photo.
                if (m_sPath.Contains(FOLDER_NAME_JOB_PHOTOS))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.Photo;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_JOB_SIGNATURE))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.Signature;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_JOB_INVOICE))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.Invoice;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_JOB_DOCS))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.JobDocs;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_SESSION_DOCS))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.SessionDocs;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_COMPANY_DOCS))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.CompanyDocs;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_VIOLATION_PHOTOS))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.ViolationPhotos;
                    bSuccess = true;
                }
                else if (m_sPath.Contains(FOLDER_NAME_JOB))
                {
                    m_eFolderType = CloudFolderNameTypeEnum.Job;
                    bSuccess = true;
                }
            }
            Common.Diagnostics.Logger.Trace("[CloudFolderName:ParseFolderName] m_sPath=" + m_sPath);
            Common.Diagnostics.Logger.Trace("[CloudFolderName:ParseFolderName] m_eFolderType=" + m_eFolderType);
            Common.Diagnostics.Logger.Trace("[CloudFolderName:ParseFolderName] bSuccess=" + bSuccess);
            return bSuccess;
        }

        /// <summary>
        /// Builds /Company{id}/Active/ followed by type-specific segments, each ending in the
        /// delimiter. For CompanyId 12, JobId 34 and type Photo this gives
        /// /Company12/Active/Job34/JobPhotos/; for type Job it stops at /Company12/Active/Job34/.
        /// </summary>
        protected String generateQualifiedFoldername()
        {
            System.Text.StringBuilder sbFolderName = new System.Text.StringBuilder();

            sbFolderName.Append(FOLDER_DELIMITER);
            sbFolderName.Append(FOLDER_NAME_COMPANY).Append(m_sCompanyId).Append(FOLDER_DELIMITER);
            sbFolderName.Append(FOLDER_NAME_ACTIVE).Append(FOLDER_DELIMITER);
            if (m_eFolderType == CloudFolderNameTypeEnum.CompanyDocs)
            {
                sbFolderName.Append(FOLDER_NAME_COMPANY_DOCS).Append(FOLDER_DELIMITER);
            }
            else if (m_eFolderType == CloudFolderNameTypeEnum.SessionDocs)
            {
                // With SessionId 5 this gives /Company12/Active/DriverSession5/DriverSessionDocs/.
                sbFolderName.Append(FOLDER_NAME_SESSION).Append(m_sSessionId).Append(FOLDER_DELIMITER);
                sbFolderName.Append(FOLDER_NAME_SESSION_DOCS).Append(FOLDER_DELIMITER);
            }
            else if (m_eFolderType == CloudFolderNameTypeEnum.ViolationPhotos)
            {
                // With ViolationId 7 this gives /Company12/Active/Violation7/ViolationPhotos/.
                sbFolderName.Append(FOLDER_NAME_VIOLATION).Append(m_sViolationId).Append(FOLDER_DELIMITER);
                sbFolderName.Append(FOLDER_NAME_VIOLATION_PHOTOS).Append(FOLDER_DELIMITER);
            }
            else
            {
                sbFolderName.Append(FOLDER_NAME_JOB).Append(m_sJobId).Append(FOLDER_DELIMITER);
                // UNKNOWN is appended only for a type the switch does not list, such as Unknown;
                // Job maps to empty so its path ends at the job folder.
                String szFolderName = "UNKNOWN";
                switch (m_eFolderType)
                {
                    case CloudFolderNameTypeEnum.Job:
                        szFolderName = "";
                        break;
                    case CloudFolderNameTypeEnum.Invoice:
                        szFolderName = FOLDER_NAME_JOB_INVOICE;
                        break;
                    case CloudFolderNameTypeEnum.Photo:
                        szFolderName = FOLDER_NAME_JOB_PHOTOS;
                        break;
                    case CloudFolderNameTypeEnum.Signature:
                        szFolderName = FOLDER_NAME_JOB_SIGNATURE;
                        break;
                    case CloudFolderNameTypeEnum.JobDocs:
                        szFolderName = FOLDER_NAME_JOB_DOCS;
                        break;
                }
                if (szFolderName.Length > 0)
                {
                    sbFolderName.Append(szFolderName).Append(FOLDER_DELIMITER);
                }
            }
            Common.Diagnostics.Logger.Trace("[CloudFolderName:generateQualifiedFoldername] sbFolderName=" + sbFolderName.ToString());
            return sbFolderName.ToString();
        }

        /// <summary>
        /// Returns the stored flag without re-validating, so later property changes are not
        /// reflected.
        /// </summary>
        public bool isValid()
        {
            Common.Diagnostics.Logger.Trace("[CloudFolderName:isValid] m_bValid=" + m_bValid);
            return m_bValid;
        }
        public CloudFolderNameTypeEnum getFoldertype()
        {
            return m_eFolderType;
        }
        public String getCompanyId()
        {
            return m_sCompanyId;
        }
        public String getSessionId()
        {
            return m_sSessionId;
        }
        public String getJobId()
        {
            return m_sJobId;
        }
        public String getViolationId()
        {
            return m_sViolationId;
        }
        public String getTemporaryId()
        {
            return m_sTemporaryId;
        }
        /// <summary>
        /// No validity check is made, so an invalid object still yields a path; with an empty
        /// company id it begins /Company/Active/.
        /// </summary>
        public String getRemotePath()
        {
            return generateQualifiedFoldername();
        }

        /// <summary>
        /// String Equals is ordinal and case-sensitive, so ids differing only in case count as
        /// different. An object parsed from a path and one built from ids differ even for the same
        /// folder, because their ids and cached paths differ. Equals and GetHashCode are not
        /// overridden, so collections still compare by reference.
        /// </summary>
        public virtual bool Same(Object obj)
        {
            bool bSame = false;
            if (obj != null)
            {
                CloudFolderName cObj = obj as CloudFolderName;
                if (cObj != null)
                {
                    bSame = m_bValid.Equals(cObj.m_bValid) && m_eFolderType.Equals(cObj.m_eFolderType) && m_sCompanyId.Equals(cObj.m_sCompanyId) && m_sSessionId.Equals(cObj.m_sSessionId) && m_sJobId.Equals(cObj.m_sJobId) && m_sMasterJobId.Equals(cObj.m_sMasterJobId) && m_sViolationId.Equals(cObj.m_sViolationId) && m_sTemporaryId.Equals(cObj.m_sTemporaryId) && m_sPath.Equals(cObj.m_sPath);
                }
            }
            return bSame;
        }

        /// <summary>
        /// Prefixes the base type name and includes the default hash code; TemporaryId is left out.
        /// </summary>
        public override String ToString()
        {
            System.Text.StringBuilder sbDescription = new System.Text.StringBuilder();
            sbDescription.Append("HashCode=").Append(this.GetHashCode()).Append(",");
            sbDescription.Append("m_bValid=").Append(m_bValid).Append(",");
            sbDescription.Append("m_eFolderType=").Append(m_eFolderType).Append(",");
            sbDescription.Append("m_sCompanyId=").Append(m_sCompanyId).Append(",");
            sbDescription.Append("m_sSessionId=").Append(m_sSessionId).Append(",");
            sbDescription.Append("m_sMasterJobId=").Append(m_sMasterJobId).Append(",");
            sbDescription.Append("m_sJobId=").Append(m_sJobId).Append(",");
            sbDescription.Append("m_sViolationId=").Append(m_sViolationId).Append(",");
            sbDescription.Append("m_sPath=").Append(m_sPath);
            return base.ToString() + ", " + sbDescription.ToString();
        }
    }
}
