/*
 * Records incoming service requests into the playback store. Each request is buffered and its
 * body's first element is peeked. If that element's name and namespace match an operation in the
 * map built by SaveRestoreAbleAttribute, the body is serialized and its content stored under the
 * operation name; names containing restartDebrief are not stored. The original request is then
 * replaced by a fresh copy so dispatch proceeds normally, and replies pass untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace NetRpcLib.Wcf.Server
{
    public class SaveRestoreExtension : IDispatchMessageInspector
    {
        /// <summary>
        /// Keyed by wrapper name and namespace; this class only reads it.
        /// </summary>
        Dictionary<XmlQualifiedName, OperationDescription> mDispatchDictionary;
        public SaveRestoreExtension(Dictionary<XmlQualifiedName, OperationDescription> dispatchDictionary)
        {
            mDispatchDictionary = dispatchDictionary;
        }

        object IDispatchMessageInspector.AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            // message is being logged as you read it, so you need a buffered copy for subsequent reads
            MessageBuffer buffer = request.CreateBufferedCopy(Int32.MaxValue);
            // This message from the buffer is read only to learn the body's first element. Each
            // message the buffer creates is independent, so this read does not consume the ones
            // logged or dispatched later.
            XmlDictionaryReader bbReader = buffer.CreateMessage().GetReaderAtBodyContents();
            bbReader.MoveToContent(); // Mono's reader is not yet on the first element
            XmlQualifiedName bodyNamespace = new XmlQualifiedName(bbReader.LocalName, bbReader.NamespaceURI);

            // Bodies with no matching operation pass through without being logged.
            if (mDispatchDictionary.ContainsKey(bodyNamespace) )
            {
                // restart debrief included on event record...
                if (!bodyNamespace.Name.Contains("restartDebrief"))
                {
                    // The stored name is OperationDescription.Name, the contract method name, not
                    // the wrapper element name.
                    string name = mDispatchDictionary[bodyNamespace].Name;
                    LogMessageToFile(name, buffer.CreateMessage());
                }
            }
            
            // CreateBufferedCopy consumed the incoming message, so the dispatcher needs a new one
            // from the buffer, or it could not deserialize the parameters.
            request = buffer.CreateMessage();
            // No correlation state is needed because BeforeSendReply does nothing.
            return null;
        }

        void IDispatchMessageInspector.BeforeSendReply(ref Message reply, object correlationState)
        {
        }
        private void LogMessageToFile(string aOperationName, Message message)
        {
            // serialize..
            System.IO.MemoryStream bbStream = new System.IO.MemoryStream();
            // CreateTextWriter writes UTF-8 by default, which matches the decoding two lines
            // below.
            XmlDictionaryWriter bbWriter = XmlDictionaryWriter.CreateTextWriter(bbStream);
            message.WriteBody(bbWriter);
            bbWriter.Flush();
            String bodyString = Encoding.UTF8.GetString(bbStream.ToArray());


            System.IO.StringReader _Reader = new System.IO.StringReader(bodyString);
            XmlReader body = XmlReader.Create(_Reader);
            // Steps past the operation wrapper start tag, so ReadOuterXml captures the node it
            // lands on, with its children, instead of the wrapper.
            body.ReadStartElement();
            string realBody = body.ReadOuterXml();
            _Reader.Close();

            SaveRestore.PlaybackManagerRef playbackManager = SaveRestore.PlaybackManagerRef.sGet();
            // The playback manager from sGet is locked around storeEvent because this one
            // inspector serves requests from every endpoint.
            playbackManager.doLock();
            playbackManager.storeEvent(SaveRestore.PlaybackManagerRef.PlaybackSource.apiLog, aOperationName, realBody);
            playbackManager.doUnlock();

        }
    }
}
