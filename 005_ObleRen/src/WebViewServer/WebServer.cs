/*
 * Accepts HTTP connections on one TCP port, using separate IPv4 and IPv6 listening sockets. Each
 * accept callback re-arms its own listener before taking the new connection, then hands the socket
 * to a WebSession that drives receiving. Sockets in use are tracked by handle with a use count
 * through SocketInUse and FreeSocket, and Close shuts down those still tracked and closes both
 * listeners.
 */
using System;
using System.IO;
using System.Web;
using System.Net;
using System.Net.Sockets;
using Radeo.Utilities;

using System.Text;
using System.Xml.XPath;
using System.Collections;


using ZenriNex;

namespace WebViewServer{
public class WebServer: ICeliumCloseNotification, ICeliumClient
{
	Socket ListenerV4;
    Socket ListenerV6;
    internal IWebServerHost logger;
    public IQueryEngineHost Host;
	public EventHandler FirstRequest;
	public object FirstRequestData;

    public bool SupportsKeepAlives;
    public bool PrefixHost;

    public int ServerPortNumber;
    public string ServerHostName;

    public WebServer(int portNumber, IWebServerHost logger) 
        :this(null, portNumber, logger)
    {

    }

    /// <summary>
    /// Tracking entry for a connected socket. Count starts at 1 for the first SocketInUse call.
    /// </summary>
    public class SocketInfo
    {
        public Socket Socket;
        public DateTime LastUsed = DateTime.Now;
        public int Count = 1;
    }

	/// <summary>
	/// An interface for objects that are sessions with the web server.  
	/// </summary>
    public interface IBasicCeliumSession
    {
        string LastPostUrl { get; set; }
        double RemainingInPost { get; set; }
        string LastPostResult { get; set; }
        DateTime LastUpdated { get; set; }
    }

    public Hashtable socketsInUse = new Hashtable();

    Random rnd = new Random();
	/// <summary>
	/// A port of 0 returns immediately, leaving the server without listeners, host or logger. The
	/// local addresses are only checked and logged. Either listener may fail to bind and is then
	/// left null, while the other still runs.
	/// </summary>
	public WebServer(IQueryEngineHost host, int portNumber, IWebServerHost logger)
	{
        if (portNumber == 0)
            return;
        this.ServerPortNumber = portNumber;
		this.Host = host;
		this.logger = logger;
        IPAddress []  localIP;
        String strHostName = "";

        // Get server related information.
        IPHostEntry heserver = Dns.GetHostByName (strHostName); 
        localIP = heserver.AddressList;

        if (localIP == null || localIP.Length < 1)
            throw new ApplicationException("Unable to get local address");

        IPAddress local = null;
        IPAddress localV6 = null;
        foreach (IPAddress a in localIP){
            if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                localV6 = a;
            if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                local = a;
        }
        try{
            logger.Log("Listening on : [" + strHostName + "] " + localIP [0].ToString () + ":" + portNumber.ToString() );
          
            try {
                ListenerV6= new Socket (System.Net.Sockets.AddressFamily.InterNetworkV6, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp );
                ListenerV6.DualMode = false; // IPv4 has its own listener below; a dual-mode socket would take its port
                ListenerV6.Bind (new IPEndPoint (System.Net.IPAddress.IPv6Any, portNumber) );
            }
            catch (Exception ex) {
                logger.Log("Unable to listen for IPV6: " + ex.Message);
            }
            try {
                ListenerV4 = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                ListenerV4.Bind(new IPEndPoint(System.Net.IPAddress.Any, portNumber));
            }
            catch (Exception ex) {
                logger.Log("Unable to listen for IPV4: " + ex.Message);
            }
            if (ListenerV4 != null)
                ListenerV4.Listen (10000);
            if (ListenerV6 != null)
                ListenerV6.Listen (10000);

            // The listener itself is passed as the async state, so OnConnectRequest can tell which
            // socket completed.
            if (ListenerV4 != null)
                ListenerV4.BeginAccept (new AsyncCallback (OnConnectRequest), ListenerV4);
            if (ListenerV6 != null)
                ListenerV6.BeginAccept (new AsyncCallback (OnConnectRequest), ListenerV6);
        }
        catch(Exception ex) {
            logger.Log ("Error: " + ex.Message);
        }    
    }

    /// <summary>
    /// Suspend all network activity for the purposes of this site being uploaded
    /// </summary>
    /// <param name="reason"></param>
    public void SuspendOperations(string reason)
    {
    }

    public void ResumeOperations()
    {
    }

    public void Close()
    {
        // shut down TCP queries etc.
        lock (socketsInUse)
        {
            foreach (DictionaryEntry e in socketsInUse)
            {
                try
                {
                    SocketInfo info = e.Value as SocketInfo;
                    info.Socket.Shutdown(SocketShutdown.Both);
                    info.Socket.Disconnect(false);
                }
                catch { }
            }
            if (ListenerV4 != null)
                ListenerV4.Close();
            if (ListenerV6 != null)
                ListenerV6.Close();
            ListenerV4 = null;
            ListenerV6 = null;
        }
    }

    /// <summary>
    /// Called when someone wants to connect
    /// </summary>
    /// <param name="ar"></param>
    public void OnConnectRequest(IAsyncResult ar) {
        
        // accepting again can fail; retry a few times with a pause in between, so that
        // the site stays available if it starts working again
        int attemptsAfterFailure = 0;
        bool retry = false;
        do
        {
            try
            {
                retry = false;
                // The next accept is queued before this one is finished, so new connections are
                // not held up while the session is set up. A failure is retried after a 2-second
                // pause while the failure count is 0, 1 or 2, giving at most four attempts.
                if (ar.AsyncState == ListenerV6)
                    ListenerV6.BeginAccept(new AsyncCallback(OnConnectRequest), ListenerV6);

                if (ar.AsyncState == ListenerV4)
                    ListenerV4.BeginAccept(new AsyncCallback(OnConnectRequest), ListenerV4);

            }
            catch (Exception)
            {
                if (attemptsAfterFailure <= 2)
                {
                    // just stall for a few sec
                    System.Threading.Thread.Sleep(2000);
                    retry = true;
                }
                else
                {
                    retry = false;
                }
                attemptsAfterFailure++;
            }
        }
        while (retry) ;

        // Connection successful now get the Data from Client
        WebSession session = null;
        try{
            Socket s = null;
            // After Close the listener fields are null, so a completion from a closed listener
            // matches neither and returns.
            if(ar.AsyncState == ListenerV6)
                s = ListenerV6.EndAccept (ar);
            else if (ar.AsyncState == ListenerV4)
                s = ListenerV4.EndAccept (ar);
            else return;
            s.NoDelay = true;

            s.ReceiveBufferSize = 1048576;

            string address = s.RemoteEndPoint.ToString();

            session = new WebSession (s, logger, this);
        }catch(Exception) {
            return;
        }
        if(session != null)
            session.SetupReceiveCallback();
    }

    /// <summary>
    /// Returns how many times this handle has been registered, for example 1 on the first call and
    /// 2 on the next. The handle value is the key, so a handle reused by a new socket counts
    /// against the existing entry.
    /// </summary>
    public int SocketInUse(Socket client)
    {
        lock (socketsInUse)
        {
            SocketInfo info = new SocketInfo();
            info.Socket = client;
            if (socketsInUse.Contains(client.Handle.ToInt64()))
            {
                info = (SocketInfo)socketsInUse[client.Handle.ToInt64()];
                info.Count++;
                return info.Count;
            }
            socketsInUse[client.Handle.ToInt64()] = info;
            return 1;
        }
    }

    /// <summary>
    /// Removes the entry whatever its count. Random.Next(100) yields 0 to 99, so about 19 calls in
    /// 100 also sweep entries unused for more than 5 minutes. Those are collected first because a
    /// Hashtable cannot be changed while enumerated.
    /// </summary>
    public void FreeSocket(Socket client)
    {
        lock (socketsInUse)
        {
            socketsInUse.Remove(client.Handle.ToInt64());
            // sweep old sockets.
            if (rnd.Next(100) > 80)
            {
                ArrayList remove = new ArrayList();
                foreach (SocketInfo info in socketsInUse.Values)
                {
                    if (info.LastUsed.AddMinutes(5) < DateTime.Now)
                    {
                        remove.Add(info);
                    }
                }
                foreach (SocketInfo info in remove)
                {
                    socketsInUse.Remove(info.Socket.Handle.ToInt64());
                }
            }
        }
    }

	/// <summary>
	/// The text encoding is chosen by the host logger, not by the server.
	/// </summary>
	public System.Text.Encoding GetEncoding() {
		return logger.GetEncoding();
	}

    public System.Text.Encoding GetASCIIEncoding() {
        return System.Text.Encoding.ASCII;
    }


    /// <summary>
    /// forceClose is ignored; both kinds of close run the same shutdown.
    /// </summary>
    void ICeliumCloseNotification.Close(bool forceClose) {
        Close();
    }

    public void OnLoadComplete(IQueryEngineHost ws)
    {
        Host = ws;
    }
    
}

class Counter{
	public int Index = 0;
}
}
