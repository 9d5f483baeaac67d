// Stands in for the size-counting machine (barcode reader, scale, size sensor and camera) that
// FenleRa.Utils.SizeCountingHelper reaches over TCP. It listens on host:port (first argument,
// default 127.0.0.1:9100) and, for each line typed as "barcode weight length width height
// [photo file]", sends the reading as one JSON line to every connected program.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

var address = (args.Length > 0 ? args[0] : "127.0.0.1:9100").Split(':');
var listener = new TcpListener(IPAddress.Parse(address[0]), int.Parse(address[1]));
listener.Start();
var programs = new List<StreamWriter>();
_ = Task.Run(async () =>
{
    while (true)
    {
        var client = await listener.AcceptTcpClientAsync();
        lock (programs)
        {
            programs.Add(new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true });
        }
        Console.WriteLine($"connected: {client.Client.RemoteEndPoint}");
    }
});
Console.WriteLine($"listening on {listener.LocalEndpoint}; type: barcode weight(kg) length width height(cm) [photo file]");

string? line;
while ((line = Console.ReadLine()) != null)
{
    var fields = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string json;
    try
    {
        json = JsonSerializer.Serialize(new
        {
            Barcode = fields[0],
            Weight = decimal.Parse(fields[1], CultureInfo.InvariantCulture),
            Length = decimal.Parse(fields[2], CultureInfo.InvariantCulture),
            Width = decimal.Parse(fields[3], CultureInfo.InvariantCulture),
            Height = decimal.Parse(fields[4], CultureInfo.InvariantCulture),
            Image = fields.Length > 5 ? Convert.ToBase64String(File.ReadAllBytes(fields[5])) : null
        });
    }
    catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is IOException)
    {
        Console.WriteLine($"not sent: {e.Message}");
        continue;
    }
    lock (programs)
    {
        // A program that has gone away is dropped.
        programs.RemoveAll(program =>
        {
            try
            {
                program.WriteLine(json);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        });
        Console.WriteLine($"sent to {programs.Count} program(s)");
    }
}
