/*
 * Stand-in for System.IO.Ports.SerialPort on Linux (built only where the OS is not Windows), because
 * Mono's class does not raise DataReceived, throws on ReceivedBytesThreshold and fails on a pty's DTR.
 * It opens the device file named by PortName through libc, sets it raw, reads it on a background
 * thread and raises DataReceived as bytes arrive. DTR and the line settings are only kept. Parity
 * and StopBits are the framework's enums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.IO.Ports
{
    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialPort : IDisposable
    {
        public string PortName = "COM1";
        public int BaudRate = 9600;
        public int DataBits = 8;
        public StopBits StopBits = StopBits.One;
        public Parity Parity = Parity.None;
        public bool DtrEnable;
        public int ReceivedBytesThreshold = 1;
        public event SerialDataReceivedEventHandler DataReceived;

        private int fd = -1;
        // A new token for every Open; a reader whose token is no longer current stops.
        private object token;
        private readonly object sync = new object();
        private readonly List<byte> inbuf = new List<byte>();

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd { public int fd; public short events; public short revents; }
        [DllImport("libc")] private static extern int open(string path, int flags);
        [DllImport("libc")] private static extern int close(int fd);
        [DllImport("libc")] private static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);

        public bool IsOpen
        {
            get { return fd >= 0; }
        }

        public void Open()
        {
            lock (sync)
            {
                if (fd >= 0)
                    throw new InvalidOperationException("The port is already open.");
                int f = open(PortName, 0x902); // O_RDWR | O_NOCTTY | O_NONBLOCK
                if (f < 0)
                    throw new IOException("The port '" + PortName + "' does not exist.");
                byte[] t = new byte[256];
                if (tcgetattr(f, t) == 0)
                {
                    cfmakeraw(t);
                    tcsetattr(f, 0, t);
                }
                fd = f;
                inbuf.Clear();
                object tk = token = new object();
                Thread reader = new Thread(() => ReadLoop(tk));
                reader.IsBackground = true;
                reader.Start();
            }
        }

        private void ReadLoop(object tk)
        {
            byte[] chunk = new byte[4096];
            while (true)
            {
                PollFd p = new PollFd { fd = fd, events = 1 };
                if (token != tk)
                    return;
                if (poll(ref p, 1, 50) <= 0)
                    continue;
                bool raise;
                lock (sync)
                {
                    if (token != tk)
                        return;
                    int n = read(fd, chunk, (IntPtr)chunk.Length);
                    if (n <= 0)
                    {
                        if ((p.revents & 0x18) != 0) // POLLERR | POLLHUP: the device is gone
                            return;
                        continue;
                    }
                    inbuf.AddRange(chunk.Take(n));
                    raise = inbuf.Count >= ReceivedBytesThreshold;
                }
                SerialDataReceivedEventHandler h = DataReceived;
                if (raise && h != null)
                    h(this, new SerialDataReceivedEventArgs());
            }
        }

        public void Close()
        {
            lock (sync)
            {
                if (fd < 0)
                    return;
                token = null;
                close(fd);
                fd = -1;
            }
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Makes one write call on the non-blocking descriptor and throws IOException if fewer than
        /// count bytes go out, whereas the framework's Write waits for all of them until
        /// WriteTimeout.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (fd < 0)
                throw new InvalidOperationException("The port is closed.");
            byte[] b = new byte[count];
            Array.Copy(buffer, offset, b, 0, count);
            if (write(fd, b, (IntPtr)count) != count)
                throw new IOException("Write to '" + PortName + "' failed.");
        }

        /// <summary>
        /// Returns at once, 0 when nothing is buffered, unlike the framework's Read, which blocks
        /// until a byte arrives or ReadTimeout passes and then throws TimeoutException.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            lock (sync)
            {
                int n = Math.Min(count, inbuf.Count);
                inbuf.CopyTo(0, buffer, offset, n);
                inbuf.RemoveRange(0, n);
                return n;
            }
        }

        public int BytesToRead
        {
            get { lock (sync) return inbuf.Count; }
        }

        public void DiscardInBuffer()
        {
            lock (sync) inbuf.Clear();
        }

        /// <summary>
        /// Empty in this stub; the framework's method drops bytes queued but not yet sent.
        /// </summary>
        public void DiscardOutBuffer()
        {
        }

        public static string[] GetPortNames()
        {
            return Directory.GetFiles("/dev", "tty*").Where(f => f.StartsWith("/dev/ttyS") || f.StartsWith("/dev/ttyUSB") || f.StartsWith("/dev/ttyACM")).ToArray();
        }
    }
}
