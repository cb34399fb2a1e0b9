/*
 * Connection to one RCP endpoint that sends OpCode requests and reports device messages, and is
 * released through IDisposable. Every sendRequest takes a timeout and an OpCode, and optionally an
 * IRcpOutputStream payload. The reply goes either into an IRcpInputStream or to a ResponseHandler
 * along with a caller object. Session id, num and connection timings are client state, read and
 * changed through paired get and set methods.
 */
using System;
using System.Collections.Generic;

namespace MivoTra.VideoSystems.RcppNet.Abstractions
{
    public interface IRcpClient : IDisposable
    {
        void registerMessageCallback(ResponseHandler callback, object callbackPtr);
        void registerMessageCallback(ResponseHandler callback, object callbackPtr, OpCode[] messages);
        /// <summary>
        /// Returns a long id that unsubscribeMessageCallback takes to remove just that
        /// subscription; registerMessageCallback returns void, so it gives no such id.
        /// </summary>
        long subscribeMessageCallback(ResponseHandler callback, object callbackPtr, OpCode[] messages);
        void unsubscribeMessageCallback(long id);

        void disconnect();

        int sendRequest(int timeout, OpCode opCode);
        int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload);
        int sendRequest(int timeout, OpCode opCode, IRcpInputStream response);
        int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload, IRcpInputStream response);
        int sendRequest(int timeout, OpCode opCode, ResponseHandler callback, object obj);
        int sendRequest(int timeout, OpCode opCode, IRcpOutputStream payload, ResponseHandler callback, object obj);
        int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num,
            IRcpOutputStream payload, ResponseHandler callback, object obj);

        int sendRequest(int timeout, OpCode opCode, uint sessionId, ushort num,
            ResponseHandler callback, object obj);

        int startFirmwareUpload(string path);
        void abortFirmwareUpload();

        ushort getNum();
        void setNum(ushort value);

        uint getSessionId();
        void setSessionId(uint value);

        int getPrivilegeLevel();

        ushort getClientId();
        bool isEncrypted();

        uint getOwnAddress();
        string getOwnUrl();

        /// <summary>
        /// Both take plain ints, and IRcpClientFactory passes -1 for each when the caller leaves
        /// them out.
        /// </summary>
        void setConnectTimeout(int time);

        void setLiveCheckInterval(int interval);

        IList<byte[]> getRemoteCertificate();

        int getInfo(ClientInfo info);
        int getInfo(ClientInfo info, out byte[] buffer);
    }
}
