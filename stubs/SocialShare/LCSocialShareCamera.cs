// Stand-in for the share plugin's screen capture: writes a blank PNG of the screen's size.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

public class LCSocialShareCamera
{
    static LCSocialShareCamera instance;
    public static LCSocialShareCamera Instance { get { return instance ?? (instance = new LCSocialShareCamera()); } }

    public string ScreenshotFilePath { get { return Path.Combine(Application.persistentDataPath, "screenshot.png"); } }

    // Writes a black RGB PNG of Screen.width x Screen.height.
    public void CheckKeepScreenshot()
    {
        int w = Screen.width, h = Screen.height;
        byte[] header = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(header, w);
        BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), h);
        header[8] = 8;  // bit depth
        header[9] = 2;  // colour type RGB
        MemoryStream data = new MemoryStream();
        using (ZLibStream z = new ZLibStream(data, CompressionLevel.Optimal, true))
            z.Write(new byte[(w * 3 + 1) * h]);  // each row: filter byte 0, then black pixels
        Directory.CreateDirectory(Application.persistentDataPath);
        using (FileStream f = File.Create(ScreenshotFilePath))
        {
            f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(f, "IHDR", header);
            Chunk(f, "IDAT", data.ToArray());
            Chunk(f, "IEND", new byte[0]);
        }
    }

    public void DeleteScreenshot()
    {
        if (File.Exists(ScreenshotFilePath)) File.Delete(ScreenshotFilePath);
    }

    static void Chunk(Stream s, string type, byte[] body)
    {
        byte[] buf = new byte[12 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(buf, body.Length);
        Encoding.ASCII.GetBytes(type, 0, 4, buf, 4);
        body.CopyTo(buf, 8);
        BinaryPrimitives.WriteUInt32BigEndian(buf.AsSpan(8 + body.Length), Crc(buf, 4, 4 + body.Length));
        s.Write(buf);
    }

    static uint Crc(byte[] b, int start, int count)
    {
        uint c = 0xFFFFFFFF;
        for (int i = start; i < start + count; i++)
        {
            c ^= b[i];
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        return ~c;
    }
}
