// Stand-in for the NCMB Unity SDK's NCMBFile: a file of the server's file store, kept as
// <store>/files/<FileName> in the local store (see NCMBStore.cs). Answers come on the next frame.
// As on the server, saving a new file under a name already taken fails (E409001) unless this
// object was saved or fetched before (then it updates); fetching or deleting a missing file fails
// (E404001).
using System.IO;
using NCMB.Internal;

namespace NCMB
{
    public class NCMBFile
    {
        bool m_Stored;

        public NCMBFile(string fileName) : this(fileName, null) { }
        public NCMBFile(string fileName, byte[] fileData)
        {
            FileName = fileName;
            FileData = fileData;
        }

        public string FileName { get; set; }
        public byte[] FileData { get; set; }

        public void SaveAsync() { SaveAsync(null); }

        public void SaveAsync(NCMBCallback callback)
        {
            var data = FileData == null ? null : (byte[])FileData.Clone();
            NCMBStore.Reply(() =>
            {
                var error = NCMBStore.Try(() =>
                {
                    if (data == null) { throw new NCMBException("E400002", "fileData is required."); }
                    var path = NCMBStore.FilePath(FileName);
                    if (File.Exists(path) && !m_Stored) { throw new NCMBException("E409001", "Duplication error: " + FileName); }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, data);
                });
                if (error == null) { m_Stored = true; }
                if (callback != null) { callback(error); }
            });
        }

        public void FetchAsync(NCMBGetFileCallback callback)
        {
            NCMBStore.Reply(() =>
            {
                byte[] data = null;
                var error = NCMBStore.Try(() =>
                {
                    var path = NCMBStore.FilePath(FileName);
                    if (!File.Exists(path)) { throw new NCMBException("E404001", "No data available: " + FileName); }
                    data = File.ReadAllBytes(path);
                });
                if (error == null)
                {
                    FileData = data;
                    m_Stored = true;
                }
                if (callback != null) { callback(data, error); }
            });
        }

        public void DeleteAsync() { DeleteAsync(null); }

        public void DeleteAsync(NCMBCallback callback)
        {
            NCMBStore.Reply(() =>
            {
                var error = NCMBStore.Try(() =>
                {
                    var path = NCMBStore.FilePath(FileName);
                    if (!File.Exists(path)) { throw new NCMBException("E404001", "No data available: " + FileName); }
                    File.Delete(path);
                });
                if (error == null) { m_Stored = false; }
                if (callback != null) { callback(error); }
            });
        }
    }
}
