/*
 * Sends files through the streamed transfer contract, using full local paths as file names. The
 * fixture hosts the service inside the test process, so the test and the service see the same file
 * on disk. Failures come back as text in ExceptionMessage, and success leaves that text empty.
 */
using System.IO;
using PELTANIX.VUE.DeploymentManager.Service.Contracts;
using Xunit;

namespace PELTANIX.VUE.DeploymentManager.Tests
{
    /// <summary>
    /// The file transfer jobs of the deployment agent, through a streamed WCF client
    /// </summary>
    [Collection("Services")]
    public class FileTransferTests
    {
        private readonly IFileTransferService files;

        public FileTransferTests(ServiceFixture fixture)
        {
            files = fixture.Files;
        }

        [Fact]
        public void AFileIsUploadedFoundDownloadedAndDeleted()
        {
            string fileName = Path.GetFullPath("transfer.bin");
            // The bytes are random but from a fixed seed, so the content is the same on every run.
            byte[] bytes = new byte[200000];
            new System.Random(7).NextBytes(bytes);
            UploadResponse upload = files.UploadFile(new RemoteFileInfo { FileName = fileName, FileByteStream = new MemoryStream(bytes) });
            Assert.Equal(string.Empty, upload.ExceptionMessage);
            Assert.Equal(string.Empty, files.IsDownloadFileExists(new DownloadRequest { FileName = fileName }).ExceptionMessage);
            // The downloaded RemoteFileInfo is disposed once its stream has been fully read,
            // before the delete is requested.
            using (RemoteFileInfo download = files.DownloadFile(new DownloadRequest { FileName = fileName }))
            using (MemoryStream copy = new MemoryStream())
            {
                download.FileByteStream.CopyTo(copy);
                Assert.Equal(bytes, copy.ToArray());
            }
            Assert.Equal(string.Empty, files.DeleteFile(new DeleteRequest { FileName = fileName }).ExceptionMessage);
            // The delete is checked on disk as well, since the service and the test share the file
            // system.
            Assert.False(File.Exists(fileName));
        }

        [Fact]
        public void AMissingFileIsNotFound()
        {
            string fileName = Path.GetFullPath("missing.bin");
            // The message begins with the full path, so only that prefix is compared; the same
            // wording comes from both the existence check and the delete.
            Assert.StartsWith("Specified file " + fileName + " is not found.", files.IsDownloadFileExists(new DownloadRequest { FileName = fileName }).ExceptionMessage);
            Assert.StartsWith("Specified file " + fileName + " is not found.", files.DeleteFile(new DeleteRequest { FileName = fileName }).ExceptionMessage);
        }
    }
}
