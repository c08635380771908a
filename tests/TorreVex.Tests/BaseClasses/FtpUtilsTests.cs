/*
 * xUnit makes a new instance for each test. The constructor gives each test its own remote folder
 * and local temp folder, both named by a new Guid, and Dispose removes them afterwards. Every
 * FtpUtils call goes through Call, which picks the method by name and by the runtime types of the
 * arguments.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using MjLib.DB;
using TorreVex.DbObject;
using TorreVex.Tests.MjLib;
using Xunit;

namespace TorreVex.Tests.BaseClasses
{
    /// <summary>
    /// FtpUtils (internal, so reached through reflection) against the FTP server named by TORREVEX_FTP_* (.ci/run starts
    /// a local vsftpd with a test user kept in its home directory). Its constructor reads the encoding options from
    /// GVar.ConfigDB, which is set to the test database's options.
    /// </summary>
    public class FtpUtilsTests : IDisposable
    {
        private readonly Database m_db = TestDb.Open(Env("TORREVEX_DB_PASSWORD", "torrevex"));
        private readonly Type m_type = typeof(Options).Assembly.GetType("TorreVex.BaseClasses.FtpUtils", true);
        private readonly object m_ftp;
        private readonly string m_dir = "torrevex_" + Guid.NewGuid().ToString("N");
        private readonly string m_local = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public FtpUtilsTests()
        {
            Assert.True(m_db.Connect(false), "no test database: run .ci/run or set TORREVEX_DB_*");
            // This is set before FtpUtils is created because its constructor reads these options.
            typeof(Options).Assembly.GetType("TorreVex.GVar", true).GetField("ConfigDB").SetValue(null, new Options(m_db));

            m_ftp = Activator.CreateInstance(m_type, Env("TORREVEX_FTP_HOST", "127.0.0.1"), Env("TORREVEX_FTP_USER", "torrevexftp"),
                Env("TORREVEX_FTP_PASSWORD", "torrevexftp"), Env("TORREVEX_FTP_PORT", "2121"));
            Directory.CreateDirectory(m_local);
            // MakeDir also serves as the check that the server answers, so the message names the
            // missing server.
            Assert.True((bool)Call("MakeDir", m_dir), "no FTP server: run .ci/run or set TORREVEX_FTP_*");
        }

        [Fact]
        public void UploadsAnImageIntoTheFolderAndDownloadsItBack()
        {
            string image = LocalFile("prod1.png", new byte[] { 137, 80, 78, 71, 1, 2, 3 });

            // Upload stores the file under its own name in the remote folder, which is why it is
            // fetched back as m_dir/prod1.png.
            Assert.True((bool)Call("Upload", m_dir, image, Encoding.UTF8));

            string copy = Path.Combine(m_local, "copy.png");
            Assert.True((bool)Call("Download", copy, m_dir + "/prod1.png"));
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(copy));
        }

        [Fact]
        public void UploadLeavesAFileThatIsAlreadyThereAndAnswersFalse()
        {
            string image = LocalFile("prod2.png", new byte[] { 1 });
            Assert.True((bool)Call("Upload", m_dir, image, Encoding.UTF8));

            // The local file changes after the first upload. A download that still returns the one
            // byte shows that the second Upload left the remote copy alone.
            File.WriteAllBytes(image, new byte[] { 2, 2 });
            Assert.False((bool)Call("Upload", m_dir, image, Encoding.UTF8));

            string copy = Path.Combine(m_local, "copy.png");
            Assert.True((bool)Call("Download", copy, m_dir + "/prod2.png"));
            Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(copy));
        }

        [Fact]
        public void AFailedDownloadLeavesTheLocalFileAsItWas()
        {
            string image = LocalFile("prod3.png", new byte[] { 7, 7 });

            // The remote file was never uploaded, so Download answers false, and the local file it
            // would overwrite must keep its two bytes.
            Assert.False((bool)Call("Download", image, m_dir + "/missing.png"));
            Assert.Equal(new byte[] { 7, 7 }, File.ReadAllBytes(image));
        }

        private string LocalFile(string _name, byte[] _bytes)
        {
            string path = Path.Combine(m_local, _name);
            File.WriteAllBytes(path, _bytes);
            return path;
        }

        private object Call(string _name, params object[] _args)
        {
            return m_type.GetMethod(_name, Array.ConvertAll(_args, a => a.GetType())).Invoke(m_ftp, _args);
        }

        private static string Env(string _name, string _def)
        {
            string v = Environment.GetEnvironmentVariable(_name);
            return string.IsNullOrEmpty(v) ? _def : v;
        }

        public void Dispose()
        {
            // Both names are deleted whatever the test uploaded, and the results are ignored.
            // Files go first, so the folder is empty when RemoveDir runs.
            foreach (string name in new[] { "prod1.png", "prod2.png" })
                Call("DeleteFTP", m_dir + "/" + name);
            Call("RemoveDir", m_dir);
            Directory.Delete(m_local, true);
            m_db.Close();
        }
    }
}
