// Hosting of the stand-in SAPS services on 127.0.0.1, at the addresses the client code builds:
// net.tcp://127.0.0.1:<tcp>/SapsServices/ManikinService/Binary (push, duplex), http://127.0.0.1:<http>/... (polling)
// and http://127.0.0.1:<files>/SapsServices/FileTransferService/Binary (streamed file transfer).
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using NetFileLib.Wcf;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Server;

namespace SapsServer
{
    public static class ServerHost
    {
        const long MaxMessage = 64L * 1024 * 1024;

        static void SetQuotas(System.Xml.XmlDictionaryReaderQuotas aQuotas)
        {
            aQuotas.MaxArrayLength = aQuotas.MaxStringContentLength = aQuotas.MaxBytesPerRead = int.MaxValue;
        }

        /// <summary>
        /// Opens the manikin service: duplex net.tcp on tcpPort, and the polling endpoint on httpPort
        /// unless it is 0.
        /// </summary>
        public static ServiceHost StartManikinService(ManikinService aService, int tcpPort, int httpPort)
        {
            var host = new ServiceHost(aService);
            var tcp = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = MaxMessage };
            SetQuotas(tcp.ReaderQuotas);
            host.AddServiceEndpoint(typeof(ISapsManikinService), tcp, "net.tcp://127.0.0.1:" + tcpPort + "/SapsServices/ManikinService/Binary");
            if (httpPort != 0)
            {
                var http = new BasicHttpBinding { MaxReceivedMessageSize = MaxMessage };
                SetQuotas(http.ReaderQuotas);
                host.AddServiceEndpoint(typeof(ISapsManikinServiceBase), http, "http://127.0.0.1:" + httpPort + "/SapsServices/ManikinService/Binary");
            }
            // Mono does not take service behaviours from attributes: the playback recorder is added by hand
            if (host.Description.Behaviors.Find<SaveRestoreAbleAttribute>() == null)
                host.Description.Behaviors.Add(new SaveRestoreAbleAttribute());
            host.Open();
            return host;
        }

        public static ServiceHost StartFileService(FileService aService, int httpPort)
        {
            var host = new ServiceHost(aService);
            var http = new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = MaxMessage };
            SetQuotas(http.ReaderQuotas);
            host.AddServiceEndpoint(typeof(IFileTransferService), http, "http://127.0.0.1:" + httpPort + "/SapsServices/FileTransferService/Binary");
            host.Open();
            return host;
        }
    }
}
