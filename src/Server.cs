using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Net;
using System.Linq;

// -------------------------------------------------------------
//
// Filename:    Server.cs
// Description:
//
//     This server connects the scheduler to the Chrome
//     extension.  It receives the url/time and
//     adds them to the parent's listview.
//
// -------------------------------------------------------------

namespace sTermSchedule
{
    public class Server
    {
        #region Fields

        // The number of threads accepting calls on the server socket.
        private const int numThreads = 1;

        // Timeout used when polling a socket for input on the server-side.
        private const int timerTimeout = 300000;

        // The number of minutes to wait before closing a socket on the clientside.
        private const int timeoutMinutes = 3;

        // Port Number
        protected int portNumber;

        // Flag to indicate whether the server is shutting down
        private bool ShuttingDown;

        // Component Name
        protected string title;

        // Threads
        private Thread[] serverThread = new Thread[numThreads];

        // Thread termination signal
        private AutoResetEvent[] threadEnd = new AutoResetEvent[numThreads];

        // Connected sockets
        protected ArrayList connectedSocks;

        // Maximum number of sockets this server will connected to.
        // Establishing more than this number of connections will result
        // in the socket being shutdown.
        protected int maxSockets;

        // Number of current sockets connected to this server.
        // This is used to prevent the server from becoming overloaded.
        protected int sockCount;

        // Signals the listener thread that a pending accept has completed.
        private ManualResetEvent allDone = new ManualResetEvent(false);

        // As new conversations are established over sockets,
        // assign a conversation id to each.
        private int convID;
        #endregion Fields

        // hash table that holds the active connections keys -> sockets & sockets -> keys
        protected Hashtable connectedHT = new Hashtable();

        // Timeout used to check on lost clients.
        private Timer lostTimer;

        // The parent form.
        public Form1 parentForm;

        // The window thread's context, taken as Form1 creates the server, so the listener can
        // close the form even before its window exists.
        private SynchronizationContext uiContext = SynchronizationContext.Current;

        #region Constructors
        //////////////////////////////////////////////////////
        //
        // Server::Server
        //
        // Constructor.
        //
        //
        // Accept: port, title, attr
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Initializes the server with the given port number
        /// Precondition: the port number and title for the socket is new
        /// </summary>
        /// <param name="port"> port number that the server should use</param>
        /// <param name="title"> name of the socket/port</param>
        public Server(int port, string title, string attr)
        {
            // The port is only stored here; binding happens later on the listener thread in
            // StartListening, so a port clash shows up there and not in the constructor.
            portNumber = port;
            this.title = title;
            // This caps sockCount, and OnClientConnection rejects any connection that pushes the
            // count above it. The list below is pre-sized to the same number.
            maxSockets = 10000;
            connectedSocks = new ArrayList(maxSockets);
        }
        #endregion Constructors

        #region Misc Functions
        //////////////////////////////////////////////////////
        //
        // Server::Start
        //
        // Opens and binds to a port a thread.
        //
        //
        // Accept: none
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Starts the server by opening and binding to a port using Sockets.
        /// </summary>
        public void Start()
        {
            for (int i = 0; i < numThreads; ++i)
            {
                threadEnd[i] = new AutoResetEvent(false);
            }

            // Create and start the listener thread.
            ThreadStart topStarter = new ThreadStart(StartListening);
            // Only index 0 is started, so numThreads must stay 1 unless this start-up code also
            // changes.
            serverThread[0] = new Thread(topStarter);
            // As a background thread, the listener does not keep the process alive once the form
            // closes.
            serverThread[0].IsBackground = true;
            serverThread[0].Start();

            TimerCallback tc = new TimerCallback(CheckSockets);
            // CheckSockets first runs after timerTimeout (300000 ms, which is 5 minutes) and then
            // every 5 minutes after that.
            lostTimer = new Timer(tc, null, timerTimeout, timerTimeout);
        }

        //////////////////////////////////////////////////////
        //
        // Server::CheckSockets
        //
        // Thread that will run to check for lost connections.
        //
        //
        // Accept: null, timer event dispatched.
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Checks the stored sockets to see if they are connected to the server and removes them
        /// if they are disconnected.
        /// </summary>
        /// <param name="eventState">null</param>
        private void CheckSockets(Object eventState)
        {
            // stop timer
            lostTimer?.Change(Timeout.Infinite, Timeout.Infinite);

            // The timer was stopped above so that a slow pass cannot overlap the next tick. The
            // finally block restarts it even if the pass throws.
            try
            {
                // The loop walks a snapshot because accept and receive callbacks add and remove
                // entries on other threads. Each change is re-checked under the lock.
                foreach (StateObject state in connectedSocks.ToArray())
                {
                    // RemoveSocket sets workSocket to null after closing the socket. The Contains
                    // check keeps sockCount from being decremented twice for the same state.
                    if (state.workSocket == null)
                    {
                        lock (connectedSocks)
                        {
                            if (connectedSocks.Contains(state))
                            {
                                connectedSocks.Remove(state);
                                Interlocked.Decrement(ref sockCount);
                            }
                        }
                    }
                    else
                    {
                        // A socket is stale when its last timestamp is more than timeoutMinutes
                        // (3) old. Because the check runs every 5 minutes, a stale socket can stay
                        // open for up to about 8 minutes.
                        if ((DateTime.Now - state.TimeStamp).TotalMinutes > timeoutMinutes)
                        {
                            RemoveSocket(state);
                        }

                    }

                }
            }
            catch (System.Exception e)
            {
            }
            finally
            {
                // restart timer, unless Stop has released it
                lostTimer?.Change(timerTimeout, timerTimeout);
            }
        }

        //////////////////////////////////////////////////////
        //
        // Server::Stop
        //
        // 
        //
        //
        // Accept: none
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Stops the server and disposes of everything in the more general
        /// sense of the word.
        /// </summary>
        public void Stop()
        {
            lostTimer.Dispose();
            lostTimer = null;

            for (int i = 0; i < numThreads; ++i)
            {
                // The listener sets threadEnd as it ends. A thread that has already ended is
                // signalled here as well, so the wait below does not stall.
                if (!serverThread[i].IsAlive)
                {
                    threadEnd[i].Set();
                }
            }

            // This flag must be set before the wake-up connection below. Otherwise the listener
            // would post another accept instead of leaving its loop.
            ShuttingDown = true;

            // Attach a socket to the server and shut it down.
            Socket closeClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            System.Net.IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, portNumber);
            // The listener waits on allDone until an accept completes. This throwaway connection
            // completes that accept, so the loop can see ShuttingDown and exit.
            closeClientSocket.Connect(endPoint);
            closeClientSocket.Close();
            closeClientSocket = null;

            for (int i = 0; i < numThreads; ++i)
            {
                // Each wait is bounded at 5 seconds, so Stop returns even if a thread never
                // signals.
                threadEnd[i].WaitOne(5000, false);
            }
        }
        #endregion Misc Functions

        #region Listening Functions
        //////////////////////////////////////////////////////
        //
        // Server::StartListening
        //
        // Opens and binds to a port.
        //
        //
        // Accept: none
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Opens and binds to the port, and makes a request to our callback function OnClientConnection
        /// to add/receive sockets/messages.
        /// </summary>
        private void StartListening()
        {
            // Any failure here, typically Bind throwing because another running copy already holds
            // the port, sends this copy down the hand-off path. In that case its command-line
            // entries are forwarded and the form is closed.
            try
            {

                IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, portNumber);
                Socket listenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                listenSocket.Bind(endPoint);

                // The backlog of 1000 lets queued connections wait while only one accept is
                // pending at a time.
                listenSocket.Listen(1000);

                while (!ShuttingDown)
                {
                    // The event is reset before the accept is posted, so a completion that arrives
                    // early cannot be lost.
                    allDone.Reset();
                    listenSocket.BeginAccept(new AsyncCallback(OnClientConnection), listenSocket);

                    // Wait until a connection is made before continuing.
                    allDone.WaitOne();
                }
                threadEnd[0].Set();
            }
            catch (System.Exception e)
            {
                try
                {
                    // get the command line args
                    string[] argValues = Environment.GetCommandLineArgs();
                    // The message uses the same text format that HandleMessages parses:
                    // tab-separated fields, one entry per line, ended by "<END>".
                    string msg = "";

                    // look for AddEntry_at/AddEntry_in/AddEntry if at the end we think we have some stuff
                    // to word process so we should try to send it over our socket to the real server.
                    for (int i = 0; i < argValues.Count() - 1; ++i)
                    {
                        // The "addentry_" test must come before the plain "addentry" test, because
                        // both forms contain "addentry". The loop bound keeps argValues[i + 1] in
                        // range, and the extra bound keeps argValues[i + 2] in range. For example,
                        // args {exe, AddEntry_in, url, 5} produce "AddEntry_in\turl\t5\n".
                        if (argValues[i].ToLower().Contains("addentry_") && i < argValues.Count() - 2)
                        {
                            msg += argValues[i] + "\t" + argValues[i + 1] + "\t" + argValues[i + 2] + "\n";
                        }
                        else if (argValues[i].ToLower().Contains("addentry"))
                        {
                            // Plain AddEntry carries only a url.
                            msg += argValues[i] + "\t" + argValues[i + 1] + "\n";
                        }
                    }

                    // if we found we had some url/time values then lets send these items over
                    if (msg.Length > 0)
                    {
                        Socket clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
                        clientSocket.Connect(new IPEndPoint(IPAddress.Loopback, portNumber));

                        // "<END>" tells the receiving side that the message is complete, and it
                        // then handles the whole buffer.
                        byte[] byteData = Encoding.UTF8.GetBytes(msg + "\n<END>");
                        clientSocket.Send(byteData);
                        clientSocket.Close();
                    }

                }
                catch (System.Exception em)
                {
                    // don't do anything here since that means that we don't have any args. So the
                    // previous instance must of had the args.
                }

                // Anything waiting in Stop is released before the form is told to close without
                // further prompting.
                threadEnd[0].Set();
                parentForm.terminate = true;
                // Closing the parent form ends this copy whether or not any entries were
                // forwarded. It is closed on its own thread, once that thread runs its window.
                uiContext.Post(delegate { parentForm.Close(); }, null);
            }
        }

        //////////////////////////////////////////////////////
        //
        // Server::OnClientConnection
        //
        // Threads wait on a manual reset event.  This
        // function allows the system to continue. Accepts a connection
        // from a client and adds the socket to the list of active 
        // connections in the connectedSocks attribute list.
        //
        // Accept: IAsyncResult ar - a system response to a call to any server socket
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Accepts a connection from a client on a socket.  Starts listening for any data that
        /// the client might send.
        /// </summary>
        /// <param name="ar">System response as an IASyncResult</param>
        private void OnClientConnection(IAsyncResult ar)
        {
            // Signal the main thread to continue.
            allDone.Set();

            // Waits for a connection.
            Socket listenSocket = (Socket)ar.AsyncState;
            // allDone was already set above, so the listener posts its next accept while this
            // connection is still being set up.
            Socket handlerSock = listenSocket.EndAccept(ar);

            // State object used to store info about our sockets.
            StateObject state = new StateObject();
            state.workSocket = handlerSock;
            // The timestamp starts the 3-minute staleness clock used by CheckSockets.
            state.TimeStamp = DateTime.Now;

            try
            {
                // Record count and store control structures for cleanup when disconnected.
                Interlocked.Increment(ref sockCount);
                lock (connectedSocks)
                {
                    // The state is registered before receiving starts, so RemoveSocket can always
                    // find and uncount it.
                    connectedSocks.Add(state);
                }

                // Wait for data to be sent on the socket.
                handlerSock.BeginReceive(state.buffer, 0, 1024, 0, new AsyncCallback(OnDataReceived), state);

                // Check to see if too many sockets exist.
                //   Reject an connection overload.
                if (sockCount > maxSockets)
                {
                    // Reject socket by removing it from the open structures.
                    RemoveSocket(state);

                    // Cleanup
                    handlerSock = null;
                    // The receive was already posted, so its callback will later fail on the
                    // closed socket and end in the catch block of OnDataReceived.
                    state = null;
                }
            }
            catch (System.Exception e)
            {
                // Any failure during registration closes the socket and undoes the count.
                RemoveSocket(state);
            }
        }

        //////////////////////////////////////////////////////
        //
        // Server::OnDataReceived
        //
        // Called after socket has received a request/message/termination.  Takes care of the routing
        // and handling of the data sent. Also keeps up with which sockets are still in use.
        //
        // Accept: Async Result ar --> callback response from socket
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Called after the socket reads, checks the socket for new drops if it is from the Chrome extension,
        /// and checks the incoming data's ending tag to see if the client is done with the socket.
        /// </summary>
        /// <param name="ar">Async Result from the socket call</param>
        protected void OnDataReceived(IAsyncResult ar)
        {
            String content = String.Empty;
            StateObject state = (StateObject)ar.AsyncState;
            Socket handlerSock = state.workSocket;

            try
            {
                // A read length of zero means the peer closed its side, which leads to the else
                // branch.
                int readLength = handlerSock.EndReceive(ar);

                // Each read adds at most 1024 bytes, so messages longer than that arrive over
                // several callbacks.
                if (readLength > 0)
                {
                    // Append the data to the stateObject string builder.
                    StringBuilder sb = null;
                    lock (state)
                    {
                        sb = state.sb;
                        // Chunks are decoded as UTF-8 and appended under the state lock, so the
                        // builder keeps the full message across reads.
                        sb.Append(Encoding.UTF8.GetString(state.buffer, 0, readLength));
                    }

                    // Assign the concatenated data to string variable to be examined.
                    content = sb.ToString();

                    // Determine whether the client has finished sending data.
                    // If so, serve the message and then close the socket.
                    if (content.Contains("<END>"))
                    {
                        // The timestamp is refreshed only once a complete message has arrived, not
                        // on each chunk.
                        state.TimeStamp = DateTime.Now;
                        HandleMessages(state, content);
                    }
                    else
                    {
                        // With no "<END>" yet, the next receive is posted into the same buffer,
                        // which has already been copied into sb.
                        handlerSock.BeginReceive(state.buffer, 0, 1024, SocketFlags.None, new AsyncCallback(OnDataReceived), state);

                    }

                }
                else
                {
                    RemoveSocket(state);
                }
            }
            catch (SocketException e)
            {
                RemoveSocket(state);
                // These errors are still handled by the removal above; only their logging is
                // skipped.
                if (e.ErrorCode != 64)
                {
                    Console.WriteLine(string.Format("OnDataReceived Socket Exception: {0}, {1}.", e.ErrorCode, e.ToString()));
                }

            }
            catch (Exception e)
            {
                RemoveSocket(state);
                // Reads that fail because the socket was already closed by RemoveSocket end here,
                // and they are not logged.
                if (e.GetType().FullName != "System.ObjectDisposedException")
                {
                    Console.WriteLine(string.Format("OnDataReceived Exception: {0}.", e.ToString()));
                }
            }
        }
        #endregion Listening Functions

        #region Other Functions

        //////////////////////////////////////////////////////
        //
        // Server::HandleMessages
        //
        // 
        //
        //
        // Accept: 2 args --> The content received and the socket (state) 
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// This takes care of the messages sent by the Chrome extension client. This
        /// checks to see what the message header is, if it is an AddEntry_at then we take the time
        /// in parseable format and add it to the listview, if it is AddEntry_in then we take the
        /// minutes as a value and add to a datetime.now object and add it to the listview, if
        /// it is an AddEntry then we just take the url
        /// </summary>
        /// <param name="state">The Socket we have open and are using to read</param>
        /// <param name="content">The data that the client sends</param>
        private void HandleMessages(StateObject state, string content)
        {
            // The final "<END>" line matches none of the prefixes below, so it is ignored.
            string[] messages = content.Split(new char[] { '\n' });
            string[] splitter;
            string[] splitin;
            DateTime time;
            string[] splitat;

            // split out the different messages
            foreach (string message in messages)
            {
                // "addentry_at" and "addentry_in" are tested before the plain "addentry" prefix,
                // which would also match them. The time text is passed on unparsed.
                if (message.ToLower().StartsWith("addentry_at"))
                {
                    splitat = message.Split(new char[] { '\t' });
                    // Lines with a different field count are skipped without notice.
                    if (splitat.Count() == 3)
                    {
                        parentForm.BeginInvoke((Action<string, string>)parentForm.addItem, splitat[1], splitat[2]);
                    }
                }
                else if (message.ToLower().StartsWith("addentry_in"))
                {
                    splitin = message.Split(new char[] { '\t' });
                    if (splitin.Count() == 3)
                    {
                        try
                        {
                            // The third field is a number of minutes from now, and it may be
                            // fractional. For example, "5" at 10:00 becomes 10:05. A value that
                            // does not convert drops only that entry.
                            time = DateTime.Now.AddMinutes(Convert.ToDouble(splitin[2]));
                            parentForm.BeginInvoke((Action<string, string>)parentForm.addItem, splitin[1], time.ToString());
                        }
                        catch (Exception e)
                        {
                        }
                    }
                }
                else if (message.ToLower().StartsWith("addentry"))
                {
                    splitter = message.Split(new char[] { '\t' });
                    if (splitter.Count() == 2)
                    {
                        // An entry with no time is added with an empty time string.
                        parentForm.BeginInvoke((Action<string, string>)parentForm.addItem, splitter[1], "");
                    }
                }
            }

            // The new entries are added and scheduled on the window's thread, where the list and
            // the timers live.
            parentForm.BeginInvoke((Action)parentForm.refreshItems);

            // The connection is closed after one message and no reply is sent, so each message
            // needs its own connection.
            RemoveSocket(state);
        }

        //////////////////////////////////////////////////////
        //
        // Server::Send
        //
        // 
        //
        //
        // Accept: 2 args --> A socket to send on and a string of data to send 
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// This function sends to the client since we may want to send to the client sometime.
        /// </summary>
        /// <param name="sock">The socket used for transmission</param>
        /// <param name="data">The data that we want to send to the client</param>
        protected void Send(Socket sock, String data)
        {
            byte[] byteData = Encoding.ASCII.GetBytes(data);
            if (byteData.Length > 0)
            {
                // Empty strings are never sent. Completion is handled in SendCallback.
                sock.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), sock);
            }
        }

        //////////////////////////////////////////////////////
        //
        // Server::SendCallback
        //
        // 
        //
        //
        // Accept: 1 arg --> a Callback function from a socket response 
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// The callback function after a send call on a socket.
        /// </summary>
        /// <param name="ar">the Async result from the socket</param>
        protected void SendCallback(IAsyncResult ar)
        {
            Socket handlerSock = (Socket)ar.AsyncState;

            try
            {
                // EndSend must be called to finish the asynchronous send. Failures are ignored.
                handlerSock.EndSend(ar);
            }
            catch (Exception e)
            {
            }
        }

        //////////////////////////////////////////////////////
        //
        // Server::RemoveSocket
        //
        // Removes socket from both global structures: 
        // 
        // connectedSocks and connectedHT
        //
        // 
        //
        // Accept: 1 arg --> a state object that signituates the socket that we are closing 
        //
        //////////////////////////////////////////////////////
        /// <summary>
        /// Takes the socket out of the stored socket lists and closes the socket.
        /// </summary>
        /// <param name="state">the wrapper for our socket</param>
        protected virtual void RemoveSocket(StateObject state)
        {
            // The socket is read once so the closing steps below act on it even though workSocket
            // is cleared afterwards.
            Socket sock = state.workSocket;

            // remove the state item from the connected socks
            lock (connectedSocks)
            {
                // The Contains check makes repeated calls decrement sockCount only once.
                if (connectedSocks.Contains(state))
                {
                    connectedSocks.Remove(state);
                    Interlocked.Decrement(ref sockCount);
                }
            }

            // remove the socket from the connectedHT and re-order the list to keep the socket routing
            // as the clients make calls we need to make sure that we get the last socket with the proper conv id.
            lock (connectedHT)
            {
                // connectedHT maps each socket to its conversation key, and each key either to a
                // socket or to another key, forming a chain. Removal unlinks only this socket and
                // leaves the others routable.
                if (sock != null && connectedHT.ContainsKey(sock))
                {
                    object convIDkey = connectedHT[sock];
                    if (connectedHT.ContainsKey(convIDkey))
                    {
                        if (connectedHT.ContainsKey(connectedHT[convIDkey]))
                        {
                            // remove tail->head link.
                            connectedHT.Remove(sock);

                            //
                            // Reorder data structure
                            //

                            if (sock.Equals(connectedHT[convIDkey]))
                            {
                                // The socket was the value the key mapped to directly, so the
                                // whole key entry is dropped.
                                connectedHT.Remove(convIDkey);
                            }
                            else
                            {
                                // look for the sock reference in the key->key (ie. convID->convID)
                                // chain, when found assign it the value of convIDkey.
                                object nextConnectedHT;
                                object currKey = convIDkey;
                                while (true)
                                {
                                    nextConnectedHT = connectedHT[currKey];
                                    if (sock.Equals(nextConnectedHT))
                                    {
                                        // value found, assign convIDkey -
                                        // effectively removing this client.
                                        connectedHT[currKey] = convIDkey;
                                        break;
                                    }
                                    else
                                    {
                                        // still open road, keep lookin
                                        if (connectedHT.ContainsKey(nextConnectedHT))
                                            currKey = nextConnectedHT;
                                        else // unexpected data structure state
                                            break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            Console.WriteLine(string.Format("Socket is not in the {0} connected hash table!",title));
                        }

                    }

                }
            }


            // Clean up socket objects.
            if (sock != null)
            {
                sock.Close();
                sock = null;
                // Clearing workSocket lets later calls and CheckSockets see that this state is
                // already closed.
                state.workSocket = null;
                state = null;
            }
        }

        #endregion Other Functions
    }
}
