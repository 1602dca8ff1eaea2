/*
 * Runs a minimal SMTP server on a loopback port picked by the OS and keeps the body of every DATA
 * section as one string for tests to read. The constructor starts the listener and an accept loop
 * that is never awaited. Each client is served on its own un-awaited task, so sessions can overlap
 * and share the message list under a lock. Dispose stops the listener, which ends the loop.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SyraLix.Tests;

/// <summary>
/// Простой SMTP-сервер на loopback, сохраняющий полученные письма (получатель для тестов).
/// </summary>
public sealed class SmtpSink : IDisposable
{
    /// <summary>
    /// Port 0 lets the OS choose a free port, and Port reads the real number after Start.
    /// </summary>
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private readonly List<string> _messages = [];

    public SmtpSink()
    {
        _listener.Start();
        _ = AcceptAsync();
    }

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>
    /// Returns a copy made under the lock, so callers can enumerate it while sessions keep adding
    /// messages.
    /// </summary>
    public IReadOnlyList<string> Messages { get { lock (_messages) return [.. _messages]; } }

    private async Task AcceptAsync()
    {
        while (true)
        {
            TcpClient client;
            // Stopping the listener makes the pending accept throw, and either exception ends the
            // loop quietly.
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch (ObjectDisposedException) { return; }
            catch (SocketException) { return; }
            _ = ServeAsync(client);
        }
    }

    private async Task ServeAsync(TcpClient client)
    {
        using var _ = client;
        using var stream = client.GetStream();
        using var reader = new StreamReader(stream, Encoding.ASCII);
        using var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
        await writer.WriteLineAsync("220 sink");
        while (await reader.ReadLineAsync() is { } line)
        {
            // Only the first space-separated word is matched, ignoring case, and any other command
            // gets a 250 reply.
            var verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "DATA")
            {
                await writer.WriteLineAsync("354 end with .");
                var data = new StringBuilder();
                // Lines are kept until a lone "." or end of stream, and the dot itself is not
                // stored.
                while (await reader.ReadLineAsync() is { } dataLine && dataLine != ".")
                {
                    data.AppendLine(dataLine);
                }

                lock (_messages) _messages.Add(data.ToString());
                await writer.WriteLineAsync("250 queued");
            }
            else if (verb == "QUIT")
            {
                await writer.WriteLineAsync("221 bye");
                return;
            }
            else
            {
                await writer.WriteLineAsync(verb == "EHLO" ? "250 sink" : "250 ok");
            }
        }
    }

    public void Dispose() => _listener.Stop();
}
