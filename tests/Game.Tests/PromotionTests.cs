/*
 * The promotion: the title (0) fetches its picture, link and status from PromoServer (started
 * here on a free local port, with UNITY_HOSTS pointing the code's address at it), and the wrench
 * task (13) shows them, played through the Player.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class PromotionTests
{
    /// <summary>
    /// This text is served as 7.link and is expected back unchanged in the Player's output and in
    /// the url line that addbutton prints.
    /// </summary>
    const string Link = "https://example.org/promoted-game";

    /// <summary>A PromoServer serving a temp folder with 7.png (64 x 32), 7.link and 7.status "true".</summary>
    sealed class Server : IDisposable
    {
        /// <summary>
        /// A fresh folder for each server, so each server has its own files; Dispose deletes the
        /// folder with everything in it.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "promo-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        readonly Process process;

        public Server(bool picture = true)
        {
            Directory.CreateDirectory(Folder);
            // With picture false, 7.png is left out, so the server answers the picture request
            // with 404 while the link and the status still exist.
            if (picture) File.WriteAllBytes(Path.Combine(Folder, "7.png"), Png(64, 32));
            Write("7.link", Link);
            Write("7.status", "true");
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "PromoServer.dll"));
            start.ArgumentList.Add(Folder);
            start.ArgumentList.Add(Port.ToString());
            process = Process.Start(start);
            // The constructor blocks on the server's first output line, so no Player run starts
            // before the server has announced that it is serving.
            Assert.StartsWith("serving ", process.StandardOutput.ReadLine());
        }

        public void Write(string file, string text) { File.WriteAllText(Path.Combine(Folder, file), text); }

        /// <summary>The requests the server answered, once it is stopped.</summary>
        public List<string> Stop()
        {
            // Killing the server first lets ReadToEnd reach the end of the stream; each remaining
            // line is one answered request, such as GET /unity-ads/api/getAdImg?id=7 404.
            process.Kill();
            process.WaitForExit();
            return process.StandardOutput.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public void Dispose()
        {
            // Stop may already have killed and awaited the process, so it is killed only if it is
            // still running, and then the folder is removed.
            if (!process.HasExited) process.Kill();
            process.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    static int FreePort()
    {
        // Binding to port 0 makes the system pick an unused port; stopping the listener frees that
        // port for PromoServer, or, in the down test, leaves nothing listening on it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Maps the address the game code contacts onto the local port; because UNITY_HOSTS is given,
    /// PlayerRun does not add UNITY_OFFLINE.
    /// </summary>
    static (string, string) Hosts(int port) { return ("UNITY_HOSTS", "203.0.113.10=127.0.0.1:" + port); }

    /// <summary>A real PNG, all black.</summary>
    static byte[] Png(int width, int height)
    {
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
        // IHDR holds the width and height big-endian, then bit depth 8 and colour type 2, which
        // means three 8-bit channels per pixel, followed by default compression, filter and
        // interlace.
        Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
        MemoryStream pixels = new MemoryStream();
        // Each row is one filter byte plus 3 bytes per pixel, all zero, so 64 x 32 gives 32 rows
        // of 193 bytes; pixels is left open so ToArray can read it after the zlib stream flushes
        // on dispose.
        using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
            for (int y = 0; y < height; y++) z.Write(new byte[1 + 3 * width]);
        Chunk(png, "IDAT", pixels.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        // The CRC covers the four type bytes and the data, but not the length.
        byte[] typed = type.Select(c => (byte)c).Concat(data).ToArray();
        uint crc = 0xFFFFFFFF;
        foreach (byte b in typed)
        {
            crc ^= b;
            // This is bitwise CRC-32 with the reflected polynomial: it starts from all ones and is
            // inverted when written, as PNG chunks require.
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
        }
        s.Write(BigEndian(data.Length));
        s.Write(typed);
        s.Write(BigEndian((int)~crc));
    }

    /// <summary>
    /// The most significant byte comes first, so 64 becomes 0, 0, 0, 64.
    /// </summary>
    static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

    [Fact]
    public void TitleFetchesThePictureTheLinkAndTheStatus()
    {
        using (Server server = new Server())
        {
            List<string> lines = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\nshow image\n", Hosts(server.Port));
            // The link and the status are printed as they came.
            Assert.Equal(new[] { Link, "true", "scene 13" }, lines.SkipWhile(l => l != Link).Take(3));
            Assert.Equal("Image sprite texture 64x32", PlayerRun.Component(lines.Shown("image"), "Image"));
            // Only the last path segment of each request is compared, so the three fetches must
            // come in this order and each must be answered with 200.
            Assert.Equal(new[] { "getAdImg?id=7 200", "getAdPs?id=7 200", "getAdStatus?id=7 200" },
                server.Stop().Select(l => l.Substring(l.LastIndexOf('/') + 1)));
        }
    }

    [Fact]
    public void WithTheServerDownThePictureMissingOrOfflineNoPromotionShows()
    {
        // A fresh free port with no server behind it makes the connections fail, and Skip(2)
        // passes over the title's first two lines.
        List<string> down = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\n", Hosts(FreePort()));
        Assert.Equal(new[] { "Cannot connect to destination host", "Cannot connect to destination host", "scene 13", "inside the function" }, down.Skip(2));

        // Without its picture the status and link still come, but no texture is stored, so nothing shows.
        using (Server server = new Server(picture: false))
        {
            List<string> lines = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\nshow image\n", Hosts(server.Port));
            Assert.Contains("inside the function", lines);
            Assert.Equal("Image", PlayerRun.Component(lines.Shown("image"), "Image"));
            Assert.Contains("GET /unity-ads/api/getAdImg?id=7 404", server.Stop());
        }

        using (Server server = new Server())
        {
            List<string> lines = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\n", ("UNITY_OFFLINE", "1"), Hosts(server.Port));
            // Both variables are given, so PlayerRun adds nothing, and UNITY_OFFLINE prevails: the
            // server answers no request and the output is exactly these four lines.
            Assert.Equal(new[] { "scene 0", "android: QuDao", "scene 13", "inside the function" }, lines);
            Assert.Empty(server.Stop());
        }
    }

    [Fact]
    public void PromotionSlidesInStopsTheGameAndEitherButtonSlidesItOut()
    {
        using (Server server = new Server())
        {
            // At 0.95 s after the load the promotion is in and the wrench is shown, and it is
            // shown again 1 s later; crossbutton, showimage and addbutton are each followed by a 1
            // s wait and a show of promo.
            List<string> lines = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 0.95\nshow promo\nshow image\nshow wrench\nwait 1\nshow wrench\n"
                + "send Canvas crossbutton\nwait 1\nshow promo\nshow wrench\nsend Canvas showimage\nwait 1\nshow promo\nsend Canvas addbutton\nwait 1\nshow promo\n",
                Hosts(server.Port));
            Assert.Equal(new[] { 0f, -1.66f, 0f }, PlayerRun.Pos(lines.Shown("promo", 0)));
            Assert.Equal("Image sprite texture 64x32", PlayerRun.Component(lines.Shown("image"), "Image"));
            // The wrench, still on its way in, stands still while the promotion shows.
            Assert.Equal(lines.Shown("wrench", 0), lines.Shown("wrench", 1));
            // After sliding out, the promotion rests at this far-off x with z 1, the same spot the
            // tests expect when no promotion shows.
            Assert.Equal(new[] { -11112.95f, -1.66f, 1f }, PlayerRun.Pos(lines.Shown("promo", 1)));
            Assert.NotEqual(PlayerRun.Pos(lines.Shown("wrench", 1)), PlayerRun.Pos(lines.Shown("wrench", 2)));
            Assert.Equal(0f, PlayerRun.Pos(lines.Shown("promo", 2))[0]);
            Assert.Equal("url: " + Link, lines.Single(l => l.StartsWith("url: ")));
            // The url line comes after the third promo show, so addbutton, not showimage, opens
            // the link.
            Assert.True(lines.IndexOf("url: " + Link) > lines.IndexOf(lines.Shown("promo", 2)));
            Assert.Equal(new[] { -11112.95f, -1.66f, 1f }, PlayerRun.Pos(lines.Shown("promo", 3)));
        }
    }

    [Fact]
    public void PromotionOfThisGameOrSwitchedOffDoesNotShow()
    {
        using (Server server = new Server())
        {
            // The same server serves status false on the first run, then status true with a link
            // to this game's own store page on the second.
            server.Write("7.status", "false");
            List<string> off = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\nshow promo\n", Hosts(server.Port));
            server.Write("7.status", "true");
            server.Write("7.link", "https://play.google.com/store/apps/details?id=" + UnityEngine.Application.identifier);
            List<string> own = PlayerRun.Run(0, "wait 0.1\nload 13\nwait 1\nshow promo\n", Hosts(server.Port));
            foreach (List<string> lines in new[] { off, own })
            {
                Assert.Contains("inside the function", lines);
                Assert.Equal(-11112.95f, PlayerRun.Pos(lines.Shown("promo"))[0]);
            }
        }
    }
}
