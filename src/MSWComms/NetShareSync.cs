using System;
using System.IO;

namespace MSWComms {
    /// <summary>
    /// slanje fajla iz dataPath u mrezno skladiste NetPath. Share se ovde vidi kao putanja foldera
    /// (na ovoj masini lokalni folder stoji umesto share-a); host i nalog su za prijavu na share.
    /// </summary>
    public class NetShareSync : IDisposable {
        readonly string dataPath, netPath;

        public NetShareSync(string dataPath, string netPath, string netHost, string netUser, string netPass) {
            this.dataPath = dataPath;
            this.netPath = netPath;
        }

        public void UploadFile(string fileName, bool prepisi) {
            File.Copy(Path.Combine(dataPath, fileName), Path.Combine(netPath, fileName), prepisi);
        }

        public void Dispose() { }
    }
}
