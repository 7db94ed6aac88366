/*
 * Builds and parses storage file names that encode a file's type and its identifiers as
 * underscore-separated, letter-prefixed fields. The field constructor maps the file type to a
 * folder type for the base class, validates, and then has generateFilename assemble the name. The
 * string constructor runs parseFilename, which splits off any path, recognizes the type from the
 * leading field and reads each remaining field by its one-letter prefix. Both directions share the
 * same constants, so a generated name can be read back. Company, session and job identifiers live
 * in base-class fields that this class also fills and compares.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CloudStorage.Common.Diagnostics;
using CloudStorage.Common.Utilities;

namespace CloudStorage.Common.FileSystem
{
	[Serializable()]
	public class CloudFileName : CloudFolderName
	{
		/// <summary>
		/// Kind of stored file; Unknown (-1) marks a type that was never set or could not be
		/// recognized, and it is the only value rejected by isValidFiletype.
		/// </summary>
		public enum CloudFileNameTypeEnum
		{
			Unknown = -1,
			Invoice = 1,
			Photo = 2,
			Video = 3,
			SignatureConsent = 4,
			SignaturePerformed = 5,
			SignatureComplete = 6,
			JobDoc = 7,
			SessionDoc = 8,
			CompanyDoc = 9,
			SignatureProblems = 10,
			SignatureCreditCardAuthorization = 11,
			SignatureCreditCardCapture = 12,
			SignatureCreditCardSale = 13,
			SignatureLotDischarge = 14,
			PhotoBillOfLading = 15,
			PhotoViolation = 16
		};

		public enum ThumbnailSize
		{
			Small = 0,
			Medium = 1,
			Large = 2,
			ExtraLarge = 3,
			ExtraLarge2 = 4

		}


		/// <summary>
		/// Leading type field written by generateFilename; parseFilename matches it with
		/// StartsWith, so it is only a prefix of the first field.
		/// </summary>
		public const string FILE_NAME_INVOICE = "Invoice";
		public const string FILE_NAME_PHOTO = "Photo";
		/// <summary>
		/// The LEGACY names are accepted by parseFilename but never produced by generateFilename.
		/// </summary>
		public const string FILE_NAME_JOB_PHOTO_LEGACY = "JobPhoto";
		public const string FILE_NAME_VIDEO = "Video";
		public const string FILE_NAME_JOB_VIDEO_LEGACY = "JobVideo";
		public const string FILE_NAME_SIGNATURE_CONSENT = "SigCons";
		public const string FILE_NAME_SIGNATURE_CONSENT_LEGACY = "SignatureConsent";
		public const string FILE_NAME_SIGNATURE_PERFORMED = "SigPerf";
		public const string FILE_NAME_SIGNATURE_PERFORMED_LEGACY = "SignaturePerformed";
		public const string FILE_NAME_SIGNATURE_COMPLETE = "SigComp";
		public const string FILE_NAME_SIGNATURE_COMPLETE_LEGACY = "SignatureComplete";
		public const string FILE_NAME_JOB_DOC = "JobDoc";
		public const string FILE_NAME_SESSION_DOC = "SessionDoc";
		public const string FILE_NAME_COMPANY_DOC = "CompanyDoc";
		public const string FILE_NAME_SIGNATURE_PROBLEMS = "SigProb";
		public const string FILE_NAME_SIGNATURE_CREDIT_CARD_AUTHORIZATION = "SigCCAuth";
		public const string FILE_NAME_SIGNATURE_CREDIT_CARD_CAPTURE = "SigCCCapt";
		public const string FILE_NAME_SIGNATURE_CREDIT_CARD_SALE = "SigCCSale";
		public const string FILE_NAME_SIGNATURE_LOT_DISCHARGE = "SigLotDischarge";
		public const string FILE_NAME_PHOTO_BILL_OF_LADING = "PhoBillOfLading";
		public const string FILE_NAME_PHOTO_VIOLATION = "PhoViolation";
		/// <summary>
		/// One-letter field prefixes: each field after the type starts with one of these, and the
		/// rest of the field is its value.
		/// </summary>
		public const string FILE_NAME_PREFIX_COMPANY = "C";
		public const string FILE_NAME_PREFIX_SESSION = "S";
		public const string FILE_NAME_PREFIX_JOB = "J";
		public const string FILE_NAME_PREFIX_DATE = "D";
		public const string FILE_NAME_PREFIX_MASTER = "M";
		public const string FILE_NAME_PREFIX_SEQUENCE = "Q";
		public const string FILE_NAME_PREFIX_ABBREVIATION = "A";
		public const string FILE_NAME_PREFIX_VIOLATION = "V";
		public const string FILE_NAME_PREFIX_TEMPORARY = "T";

		/// <summary>
		/// Separates fields in a name, so identifier values must not contain it, or parseFilename
		/// would split them into separate fields.
		/// </summary>
		public const string FILE_DELIMITER = "_";

		protected CloudFileNameTypeEnum m_eFiletype = CloudFileNameTypeEnum.Unknown;
		protected DateTime m_dDate;
		/// <summary>
		/// Holds only the name part; parseFilename puts any leading folder path in m_sPath instead.
		/// </summary>
		protected string m_sFilename = "";
		protected string m_sSequence = "";
		protected string m_sAbbreviation = "";


		/// <summary>
		/// Setting this does not rebuild FileName or the folder type.
		/// </summary>
		public CloudFileNameTypeEnum FileType
		{
			get { return m_eFiletype; }
			set
			{
			
				m_eFiletype = value;
			}
		}

		public DateTime CreateDate
		{
			get { return m_dDate; }
			set
			{
				m_dDate = value;
			}
		}

		public string FileName
		{
			get { return m_sFilename; }
			set
			{
				m_sFilename = value;
			}
		}
		public string Sequence
		{
			get { return m_sSequence; }
			set
			{
				m_sSequence = value;
			}
		}

		public string Abbreviation
		{
			get { return m_sAbbreviation; }
			set
			{
				m_sAbbreviation = value;
			}
		}


		protected CloudFileName() : base()
		{
		}


		/// <summary>
		/// The folder type passed to the base comes from GetFolderType, which is static because it
		/// runs before this instance exists.
		/// </summary>
		public CloudFileName(CloudFileNameTypeEnum eFiletype,
				string sCompanyId, string sSessionId,
				string sMasterJobId, string sJobId,
				DateTime dDate, string sSequence, string sAbbreviation,
				string sViolationId, string sTemporaryId) :
				base(GetFolderType(eFiletype),
				 sCompanyId, sSessionId, sMasterJobId, sJobId, sViolationId, sTemporaryId)
		{
			Logger.Trace("[CloudFileName:CloudFileName] eFiletype=" + eFiletype);

			m_eFiletype = eFiletype;
			m_dDate = dDate;
			m_sSequence = sSequence;
			m_sAbbreviation = sAbbreviation;
			// Violation and temporary identifiers are also handed to the base constructor; they
			// are assigned again here so generateFilename and Same see them.
			m_sViolationId = sViolationId;
			m_sTemporaryId = sTemporaryId;

			// m_bValid is set before generateFilename runs because that method checks isValid()
			// and returns an empty string when it fails.
			m_bValid = Validate();
			if (m_bValid)
			{
				m_sFilename = generateFilename(eFiletype,
											   sCompanyId, sSessionId,
											   sMasterJobId, sJobId,
											   dDate, sSequence, sAbbreviation,
											   sViolationId, sTemporaryId);
				if (m_sFilename.Length > 0)
				{
					m_bValid = true;
				}
			}
		}


		/// <summary>
		/// Whatever validity the base constructor sets from the string is replaced by the result of
		/// parseFilename.
		/// </summary>
		public CloudFileName(string sFilename) :
			base(sFilename)
		{
			m_bValid = parseFilename(sFilename);
		}


		/// <summary>
		/// Several file types share one folder: Photo, Video and PhotoBillOfLading go to Photo, all
		/// eight signature types to Signature, and PhotoViolation to its own ViolationPhotos
		/// folder. Any type not listed, including Unknown, yields Unknown.
		/// </summary>
		protected static CloudFolderNameTypeEnum GetFolderType(CloudFileNameTypeEnum eFileType)
		{
			CloudFolderNameTypeEnum eFolderType = CloudFolderNameTypeEnum.Unknown;

			switch (eFileType)
			{
				case CloudFileNameTypeEnum.Invoice:
					eFolderType = CloudFolderNameTypeEnum.Invoice;
					break;
				case CloudFileNameTypeEnum.Photo:
					goto case CloudFileNameTypeEnum.PhotoBillOfLading;
				case CloudFileNameTypeEnum.Video:
					goto case CloudFileNameTypeEnum.PhotoBillOfLading;
				case CloudFileNameTypeEnum.PhotoBillOfLading:
					eFolderType = CloudFolderNameTypeEnum.Photo;
					break;
				case CloudFileNameTypeEnum.SignatureConsent:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignaturePerformed:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureComplete:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureProblems:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureCreditCardAuthorization:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureCreditCardCapture:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureCreditCardSale:
					goto case CloudFileNameTypeEnum.SignatureLotDischarge;
				case CloudFileNameTypeEnum.SignatureLotDischarge:
					eFolderType = CloudFolderNameTypeEnum.Signature;
					break;
				case CloudFileNameTypeEnum.JobDoc:
					eFolderType = CloudFolderNameTypeEnum.JobDocs;
					break;
				case CloudFileNameTypeEnum.SessionDoc:
					eFolderType = CloudFolderNameTypeEnum.SessionDocs;
					break;
				case CloudFileNameTypeEnum.CompanyDoc:
					eFolderType = CloudFolderNameTypeEnum.CompanyDocs;
					break;
				case CloudFileNameTypeEnum.PhotoViolation:
					eFolderType = CloudFolderNameTypeEnum.ViolationPhotos;
					break;
				default:
					break;
			}

			return (eFolderType);
		}


		/// <summary>
		/// Valid only when the base checks pass and the file type is not Unknown.
		/// </summary>
		protected bool Validate()
		{
			bool bValid = false;

			if (base.Validate())
			{
				if (isValidFiletype(m_eFiletype))
				{
					bValid = true;
				}
			}
			Logger.Trace("[CloudFileName:Validate] bValid=" + bValid);

			return (bValid);
		}


		public static bool isValidFiletype(CloudFileNameTypeEnum eFiletype)
		{
			bool bValid = false;

			Logger.Trace("[CloudFilename:isValidFiletype] eFiletype=" + eFiletype);

			if (eFiletype != CloudFileNameTypeEnum.Unknown)
			{
				bValid = true;
			}

			Logger.Trace("[CloudFilename:isValidFiletype] bValid=" + bValid);

			return (bValid);
		}


		/// <summary>
		/// True only for the eight signature types, which are also the ones that GetFolderType
		/// sends to the Signature folder and that receive a .png extension.
		/// </summary>
		public static bool isValidSignatureFiletype(CloudFileNameTypeEnum eFileType)
		{
			bool bValid = false;

			if (isValidFiletype(eFileType))
			{
				if (eFileType == CloudFileNameTypeEnum.SignatureConsent ||
				    eFileType == CloudFileNameTypeEnum.SignaturePerformed ||
				    eFileType == CloudFileNameTypeEnum.SignatureComplete ||
				    eFileType == CloudFileNameTypeEnum.SignatureProblems ||
				    eFileType == CloudFileNameTypeEnum.SignatureCreditCardAuthorization ||
				    eFileType == CloudFileNameTypeEnum.SignatureCreditCardCapture ||
				    eFileType == CloudFileNameTypeEnum.SignatureCreditCardSale ||
				    eFileType == CloudFileNameTypeEnum.SignatureLotDischarge)
				{
					bValid = true;
				}
			}
			Logger.Trace("[CloudFilename:isValidSignatureFiletype] bValid=" + bValid);

			return (bValid);
		}


		/// <summary>
		/// Field order is type, A, Q, D, M, J, S, V, T and finally C followed by the extension. For
		/// a Photo with sequence "3", job "77", session "5", violation "9" and company "12", the
		/// result is Photo_Q3_D then the formatted date, then _J77_S5_C12.jpg; V9 is left out
		/// because the type is not PhotoViolation. When isValid() fails, an empty string is
		/// returned.
		/// </summary>
		protected string generateFilename(CloudFileNameTypeEnum eFileType,
				   string sCompanyId, string sSessionId,
				   string sMasterJobId, string sJobId,
				   DateTime dDate, string sSequence, string sAbbreviation,
				   string sViolationId, string sTemporaryId)
		{
			StringBuilder sbFileName = new StringBuilder();

			if (isValid())
			{
				string sTypeString = "";
				switch (eFileType)
				{
					case CloudFileNameTypeEnum.Invoice:	sTypeString = FILE_NAME_INVOICE;				break;
					case CloudFileNameTypeEnum.Photo:	sTypeString = FILE_NAME_PHOTO;				    break;
					case CloudFileNameTypeEnum.Video:	sTypeString = FILE_NAME_VIDEO;					break;
					case CloudFileNameTypeEnum.SignatureConsent:	sTypeString = FILE_NAME_SIGNATURE_CONSENT;		break;
					case CloudFileNameTypeEnum.SignaturePerformed:	sTypeString = FILE_NAME_SIGNATURE_PERFORMED;	break;
					case CloudFileNameTypeEnum.SignatureComplete:	sTypeString = FILE_NAME_SIGNATURE_COMPLETE;		break;
					case CloudFileNameTypeEnum.JobDoc:	sTypeString = FILE_NAME_JOB_DOC;				break;
					case CloudFileNameTypeEnum.SessionDoc:	sTypeString = FILE_NAME_SESSION_DOC;			break;
					case CloudFileNameTypeEnum.CompanyDoc:	sTypeString = FILE_NAME_COMPANY_DOC;			break;
					case CloudFileNameTypeEnum.SignatureProblems:	sTypeString = FILE_NAME_SIGNATURE_PROBLEMS;					break;
					case CloudFileNameTypeEnum.SignatureCreditCardAuthorization:	sTypeString = FILE_NAME_SIGNATURE_CREDIT_CARD_AUTHORIZATION;break;
					case CloudFileNameTypeEnum.SignatureCreditCardCapture:	sTypeString = FILE_NAME_SIGNATURE_CREDIT_CARD_CAPTURE;			break;
					case CloudFileNameTypeEnum.SignatureCreditCardSale:	sTypeString = FILE_NAME_SIGNATURE_CREDIT_CARD_SALE;				break;
					case CloudFileNameTypeEnum.SignatureLotDischarge: sTypeString = FILE_NAME_SIGNATURE_LOT_DISCHARGE;					break;
					case CloudFileNameTypeEnum.PhotoBillOfLading:	  sTypeString = FILE_NAME_PHOTO_BILL_OF_LADING;						break;
					case CloudFileNameTypeEnum.PhotoViolation:	sTypeString = FILE_NAME_PHOTO_VIOLATION;				break;
				}

				// A type with no case here leaves sTypeString empty, so the name would start with
				// the delimiter.
				sbFileName.Append(sTypeString).Append(FILE_DELIMITER);

				if (sAbbreviation != null &&
					sAbbreviation.Length > 0) {
				    sbFileName.Append(FILE_NAME_PREFIX_ABBREVIATION).Append(sAbbreviation).Append(FILE_DELIMITER);
				}

				if (sSequence != null &&
					sSequence.Length > 0) {
				    sbFileName.Append(FILE_NAME_PREFIX_SEQUENCE).Append(sSequence).Append(FILE_DELIMITER);
				}
				String sDate = Utils.dateToString(dDate, true);
				// The date field is always written, unlike the optional fields around it, because
				// parseFilename requires it.
				sbFileName.Append(FILE_NAME_PREFIX_DATE).Append(sDate).Append(FILE_DELIMITER);

				// Master and job identifiers are omitted for CompanyDoc and SessionDoc even when
				// supplied.
				if (sMasterJobId != null &&
					sMasterJobId.Length > 0 &&
					eFileType != CloudFileNameTypeEnum.CompanyDoc &&
					eFileType != CloudFileNameTypeEnum.SessionDoc)
				{
					sbFileName.Append(FILE_NAME_PREFIX_MASTER).Append(sMasterJobId).Append(FILE_DELIMITER);
				}

				if (sJobId != null &&
					sJobId.Length > 0 &&
					eFileType != CloudFileNameTypeEnum.CompanyDoc &&
					eFileType != CloudFileNameTypeEnum.SessionDoc)
				{
					sbFileName.Append(FILE_NAME_PREFIX_JOB).Append(sJobId).Append(FILE_DELIMITER);
				}

				// The session identifier is omitted only for CompanyDoc.
				if (sSessionId != null &&
					sSessionId.Length > 0 &&
				    eFileType != CloudFileNameTypeEnum.CompanyDoc)
				{
					sbFileName.Append(FILE_NAME_PREFIX_SESSION).Append(sSessionId).Append(FILE_DELIMITER);
				}

				// The violation field is written only for PhotoViolation; the temporary field is
				// written for any type.
				if (!string.IsNullOrWhiteSpace(sViolationId) &&
					eFileType == CloudFileNameTypeEnum.PhotoViolation)
				{
					sbFileName.Append(FILE_NAME_PREFIX_VIOLATION).Append(sViolationId).Append(FILE_DELIMITER);
				}

				if (!string.IsNullOrWhiteSpace(sTemporaryId))
				{
					sbFileName.Append(FILE_NAME_PREFIX_TEMPORARY).Append(sTemporaryId).Append(FILE_DELIMITER);
				}

				// Company comes last with no trailing delimiter; a null company identifier appends
				// nothing, leaving the name ending in C before the extension.
				sbFileName.Append(FILE_NAME_PREFIX_COMPANY).Append(sCompanyId);

				// MIME types
				// https://svn.apache.org/repos/asf/httpd/httpd/trunk/docs/conf/mime.types

				string sMimeType = ".unknown";
				// Invoice and the three document types get .pdf, the three photo types .jpg, Video
				// .3gp, and all signature types .png; any other value keeps .unknown.
				switch (eFileType)
				{
					case CloudFileNameTypeEnum.Invoice:
						goto case CloudFileNameTypeEnum.JobDoc;
					case CloudFileNameTypeEnum.JobDoc:
						goto case CloudFileNameTypeEnum.CompanyDoc;
					case CloudFileNameTypeEnum.SessionDoc:
						goto case CloudFileNameTypeEnum.CompanyDoc;
					case CloudFileNameTypeEnum.CompanyDoc:  sMimeType = ".pdf";		    break;
					case CloudFileNameTypeEnum.Photo:
						goto case CloudFileNameTypeEnum.PhotoViolation;
					case CloudFileNameTypeEnum.PhotoBillOfLading:
						goto case CloudFileNameTypeEnum.PhotoViolation;
					case CloudFileNameTypeEnum.PhotoViolation:
						sMimeType = ".jpg";
						break;
					case CloudFileNameTypeEnum.Video:		sMimeType = ".3gp";		break;
					case CloudFileNameTypeEnum.SignatureConsent:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignaturePerformed:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureComplete:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureProblems:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureCreditCardAuthorization:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureCreditCardCapture:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureCreditCardSale:
						goto case CloudFileNameTypeEnum.SignatureLotDischarge;
					case CloudFileNameTypeEnum.SignatureLotDischarge:	sMimeType = ".png";		break;
				}
				sbFileName.Append(sMimeType);
			}

			Logger.Trace("[CloudFilename:generateFilename] sbFileName=" + sbFileName.ToString());

			return (sbFileName.ToString());
		}


		/// <summary>
		/// Returns true only when the type was recognized and both a company field and a date field
		/// were found; the other fields are optional. Parsing Photo_Q3_J77_S5_C12.jpg with a D
		/// field sets type Photo, sequence "3", job "77", session "5" and company "12".
		/// </summary>
		protected bool parseFilename(string sFilename)
		{
			bool bValidType = true;
			bool bValidCompany = false;
			bool bValidDate = false;

			sFilename = Utils.forceString(sFilename, "");
			Logger.Trace("[CloudFileName:parseFilename] sFilename=" + sFilename);

			// The path keeps its trailing delimiter, so m_sPath plus m_sFilename rebuilds the
			// input.
			int iLastSlash = sFilename.LastIndexOf(FOLDER_DELIMITER);
			if (iLastSlash >= 0)
			{
				m_sPath = sFilename.Substring(0, iLastSlash + 1);
				m_sFilename = sFilename.Substring(iLastSlash + 1);
			}
			else
			{
				m_sPath = "";
				m_sFilename = sFilename;
			}

			Logger.Trace("[CloudFileName:parseFilename] m_sFilename=" + m_sFilename);
			Logger.Trace("[CloudFileName:parseFilename] Initial m_sPath=" + m_sPath);

			char[] charDot = FILE_EXTENSION_DELIMITER.ToCharArray();
			// arrDotted[0] is taken as the name without its extension, and only that part is split
			// into fields.
			string[] xarrDotted = Utils.forceString(m_sFilename).Split(charDot);
			List<string> arrDotted = new List<string>();
			arrDotted = Utils.PopulateList(arrDotted, xarrDotted, 2);

			char[] charUnderscored = FILE_DELIMITER.ToCharArray();
			string[] xarrUnderscored = Utils.forceString(arrDotted[0]).Split(charUnderscored);
			List<string> arrUnderscored = new List<string>();
			arrUnderscored = Utils.PopulateList(arrUnderscored, xarrUnderscored, -1);

			string sType = Utils.forceString(arrUnderscored[0]);
			// These checks run in order and stop at the first match, so a new type name that
			// begins with an existing one must be tested before it.
			if (sType.StartsWith(FILE_NAME_INVOICE))
			{
				m_eFiletype = CloudFileNameTypeEnum.Invoice;
			}
			else if (sType.StartsWith(FILE_NAME_PHOTO) || sType.StartsWith(FILE_NAME_JOB_PHOTO_LEGACY))
			{
				m_eFiletype = CloudFileNameTypeEnum.Photo;
			}
			else if (sType.StartsWith(FILE_NAME_VIDEO) || sType.StartsWith(FILE_NAME_JOB_VIDEO_LEGACY))
			{
				m_eFiletype = CloudFileNameTypeEnum.Video;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_CONSENT) || sType.StartsWith(FILE_NAME_SIGNATURE_CONSENT_LEGACY))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureConsent;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_PERFORMED) || sType.StartsWith(FILE_NAME_SIGNATURE_PERFORMED_LEGACY))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignaturePerformed;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_COMPLETE) || sType.StartsWith(FILE_NAME_SIGNATURE_COMPLETE_LEGACY))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureComplete;
			}
			else if (sType.StartsWith(FILE_NAME_JOB_DOC))
			{
				m_eFiletype = CloudFileNameTypeEnum.JobDoc;
			}
			else if (sType.StartsWith(FILE_NAME_SESSION_DOC))
			{
				m_eFiletype = CloudFileNameTypeEnum.SessionDoc;
			}
			else if (sType.StartsWith(FILE_NAME_COMPANY_DOC))
			{
				m_eFiletype = CloudFileNameTypeEnum.CompanyDoc;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_PROBLEMS))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureProblems;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_CREDIT_CARD_AUTHORIZATION))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureCreditCardAuthorization;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_CREDIT_CARD_CAPTURE))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureCreditCardCapture;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_CREDIT_CARD_SALE))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureCreditCardSale;
			}
			else if (sType.StartsWith(FILE_NAME_SIGNATURE_LOT_DISCHARGE))
			{
				m_eFiletype = CloudFileNameTypeEnum.SignatureLotDischarge;
			}
			else if (sType.StartsWith(FILE_NAME_PHOTO_BILL_OF_LADING))
			{
				m_eFiletype = CloudFileNameTypeEnum.PhotoBillOfLading;
			}
			else if (sType.StartsWith(FILE_NAME_PHOTO_VIOLATION))
			{
				m_eFiletype = CloudFileNameTypeEnum.PhotoViolation;
			}
			else
			{
				bValidType = false;
			}
			// An unrecognized type still sets m_eFolderType, to Unknown.
			m_eFolderType = GetFolderType(m_eFiletype);
			Logger.Trace("[CloudFileName:parseFilename] bValidType=" + bValidType);

			// Field 0 is the type, so the loop starts at 1. Fields shorter than two characters or
			// with an unknown prefix are skipped, and a repeated prefix overwrites the earlier
			// value.
			for (int iField = 1; iField < arrUnderscored.Count; iField++)
			{
				Logger.Trace("[CloudFileName:parseFilename] iField=" + iField);
				string sField = Utils.forceString(arrUnderscored[iField]);
				Logger.Trace("[CloudFileName:parseFilename] sField=" + sField);
				if (sField.Length >= 2)
				{
					string sFieldValue = sField.Substring(1);
					Logger.Trace("[CloudFileName:parseFilename] sFieldValue=" + sFieldValue);
					if (sField.StartsWith(FILE_NAME_PREFIX_COMPANY))
					{
						m_sCompanyId = sFieldValue;
						bValidCompany = true;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_SESSION))
					{
						m_sSessionId = sFieldValue;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_JOB))
					{
						m_sJobId = sFieldValue;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_DATE))
					{
						// Any D field with a value counts as a valid date here, whatever
						// Utils.stringToDate returns for it.
						m_dDate = Utils.stringToDate(sFieldValue, true);
						bValidDate = true;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_MASTER))
					{
						m_sMasterJobId = sFieldValue;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_SEQUENCE))
					{
						m_sSequence = sFieldValue;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_ABBREVIATION))
					{
						m_sAbbreviation = sFieldValue;
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_VIOLATION))
					{
						m_sViolationId = sFieldValue;
						Logger.Trace("[CloudFileName:parseFilename] m_sViolationID=" + m_sViolationId);
					}
					else if (sField.StartsWith(FILE_NAME_PREFIX_TEMPORARY))
					{
						m_sTemporaryId = sFieldValue;
						Logger.Trace("[CloudFileName:parseFilename] m_sTemporaryId=" + m_sTemporaryId);
					}
				}
			}

			// With no path in the input, the folder is rebuilt; this call comes after the loop so
			// the identifiers and m_eFolderType it may use are already filled in.
			if (m_sPath.Length == 0)
			{
				m_sPath = generateQualifiedFoldername();
			}

			Logger.Trace("[CloudFileName:parseFilename] Final m_sPath=" + m_sPath);

			bool bSuccess =
						   bValidType &&
						   bValidCompany &&
						   bValidDate;
			Logger.Trace("[CloudFileName:parseFilename] bSuccess=" + bSuccess);


			return (bSuccess);
		}


		/// <summary>
		/// A name is temporary whenever it carries a non-empty T field, whatever its type.
		/// </summary>
		public bool isTemporaryFilename()
		{
			bool bTemporary = false;

			if (m_sTemporaryId != null && m_sTemporaryId.Length > 0)
			{
				bTemporary = true;
			}

			return (bTemporary);
		}


		/// <summary>
		/// Invoice and the three document types return false; every other type, Unknown included,
		/// returns true.
		/// </summary>
		protected bool isUpload()
		{
			bool bUpload;

			switch (m_eFiletype)
			{
				case CloudFileNameTypeEnum.Invoice:
					goto case CloudFileNameTypeEnum.JobDoc;
				case CloudFileNameTypeEnum.JobDoc:
					goto case CloudFileNameTypeEnum.SessionDoc;
				case CloudFileNameTypeEnum.SessionDoc:
					goto case CloudFileNameTypeEnum.CompanyDoc;
				case CloudFileNameTypeEnum.CompanyDoc:
					bUpload = false;
					break;
				default:
					bUpload = true;
					break;
			}

			Logger.Trace("[PIFilename:isUpload] bUpload=" + bUpload);

			return (bUpload);
		}


		public CloudFileNameTypeEnum getFiletype()
		{
			return (m_eFiletype);
		}


		public DateTime getDate()
		{
			return (m_dDate);
		}


		public string getFilename()
		{
			return (m_sFilename);
		}

		/// <summary>
		/// Plain concatenation: no delimiter is added between the remote path and the name.
		/// </summary>
		public string getRemoteAbsolutePath()
		{
			return getRemotePath() + getFilename();
		}

		/// <summary>
		/// False for null or a non-CloudFileName; otherwise every field of this class must match
		/// before the base comparison is consulted. DateTime.Equals compares ticks only, so two
		/// dates differing only in Kind still match.
		/// </summary>
		public override bool Same(Object obj)
		{
			bool bSame = false;
			if (obj != null)
			{
				CloudFileName aFileName = obj as CloudFileName;
				if (aFileName != null)
				{
					bSame =
						m_eFiletype.Equals(aFileName.m_eFiletype) &&
					(m_dDate.Equals(aFileName.m_dDate)) &&
					(string.Equals(m_sFilename, aFileName.m_sFilename)) &&
					(string.Equals(m_sSequence, aFileName.m_sSequence)) &&
					(string.Equals(m_sAbbreviation, aFileName.m_sAbbreviation)) &&
					(string.Equals(m_sViolationId, aFileName.m_sViolationId)) &&
						(string.Equals(m_sTemporaryId, aFileName.m_sTemporaryId)) &&
						base.Same(aFileName);
				}
			}
			return (bSame);
		}


		/// <summary>
		/// Lists this class's fields after the base class's text, separated by a comma and a space.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sbResult = new StringBuilder();
			sbResult.Append("m_eFiletype=").Append(m_eFiletype).Append(",");
			sbResult.Append("m_dDate=").Append(m_dDate).Append(",");
			sbResult.Append("m_sFilename=").Append(m_sFilename).Append(",");
			sbResult.Append("m_sSequence=").Append(m_sSequence).Append(",");
			sbResult.Append("m_sAbbreviation=").Append(m_sAbbreviation).Append(",");
			sbResult.Append("m_sViolationId=").Append(m_sViolationId).Append(",");
			sbResult.Append("m_sTemporaryId=").Append(m_sTemporaryId).Append(",");

			return (base.ToString() + ", "  + sbResult.ToString());
		}
	}
}
