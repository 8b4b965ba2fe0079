using System;
using System.Net.Sockets;
using System.Text;

namespace sTermSchedule
{
    // The state of one client connection of Server: its socket, the receive buffer, the text
    // received so far and the time of its last complete message.
    public class StateObject
    {
        public Socket workSocket = null;
        // Server receives up to 1024 bytes at a time into this buffer.
        public byte[] buffer = new byte[1024];
        public StringBuilder sb = new StringBuilder();
        public DateTime TimeStamp;
    }
}
