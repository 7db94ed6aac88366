using System;

using CloudStorage.Common.FileSystem;
using Xunit;

using Type = CloudStorage.Common.FileSystem.CloudFileName.CloudFileNameTypeEnum;

namespace CloudStorage.Tests
{
    public class NamingTests
    {
        private static readonly DateTime s_dDate = new DateTime(2026, 12, 14, 10, 20, 30);

        private static CloudFileName Make(Type eType, string sCompanyId = "5")
        {
            return new CloudFileName(eType, sCompanyId, "7", "", "42", s_dDate, "3", "", "9", "");
        }

        [Theory]
        [InlineData(Type.Photo, "Photo_Q3_D20261214102030_J42_S7_C5.jpg", "/Company5/Active/Job42/JobPhotos/")]
        [InlineData(Type.PhotoViolation, "PhoViolation_Q3_D20261214102030_J42_S7_V9_C5.jpg", "/Company5/Active/Violation9/ViolationPhotos/")]
        [InlineData(Type.CompanyDoc, "CompanyDoc_Q3_D20261214102030_C5.pdf", "/Company5/Active/CompanyDocs/")]
        [InlineData(Type.SessionDoc, "SessionDoc_Q3_D20261214102030_S7_C5.pdf", "/Company5/Active/DriverSession7/DriverSessionDocs/")]
        [InlineData(Type.SignatureConsent, "SigCons_Q3_D20261214102030_J42_S7_C5.png", "/Company5/Active/Job42/Signatures/")]
        public void NameAndPathAreMadeFromIds(Type eType, string sFileName, string sRemotePath)
        {
            CloudFileName oName = Make(eType);

            Assert.True(oName.isValid());
            Assert.Equal(sFileName, oName.FileName);
            Assert.Equal(sRemotePath, oName.getRemotePath());
        }

        [Fact]
        public void StoredPathParsesBackToItsFields()
        {
            CloudFileName oMade = Make(Type.Photo);
            CloudFileName oParsed = new CloudFileName(oMade.getRemoteAbsolutePath());

            Assert.True(oParsed.isValid());
            Assert.Equal(Type.Photo, oParsed.FileType);
            Assert.Equal("5", oParsed.CompanyId);
            Assert.Equal("42", oParsed.JobId);
            Assert.Equal("7", oParsed.SessionId);
            Assert.Equal("3", oParsed.Sequence);
            Assert.Equal(s_dDate, oParsed.CreateDate);
            Assert.Equal(oMade.getRemoteAbsolutePath(), oParsed.getRemoteAbsolutePath());
        }

        [Theory]
        [InlineData("JobPhoto_D20261214102030_J42_C5.jpg", Type.Photo)]
        [InlineData("JobVideo_D20261214102030_J42_C5.3gp", Type.Video)]
        public void LegacyTypeWordIsRead(string sStored, Type eType)
        {
            CloudFileName oParsed = new CloudFileName(sStored);

            Assert.True(oParsed.isValid());
            Assert.Equal(eType, oParsed.FileType);
            Assert.Equal("/Company5/Active/Job42/JobPhotos/", oParsed.FilePath);
        }

        [Theory]
        [InlineData("Memo_D20261214102030_J42_C5.jpg")]
        [InlineData("Photo_D20261214102030_J42.jpg")]
        public void NameWithoutKnownTypeOrCompanyIsNotValid(string sStored)
        {
            Assert.False(new CloudFileName(sStored).isValid());
        }

        [Fact]
        public void IdsWithoutCompanyMakeNoName()
        {
            CloudFileName oName = Make(Type.Photo, "");

            Assert.False(oName.isValid());
            Assert.Equal("", oName.FileName);
        }
    }
}
