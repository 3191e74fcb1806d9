// Stands in for Unity's UnityEngine.WWWForm: fields sent url-encoded (multipart when binary data is added).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<(string name, string value)> m_Fields = new List<(string, string)>();
        readonly List<(string name, byte[] data, string fileName, string mimeType)> m_Files = new List<(string, byte[], string, string)>();
        readonly string m_Boundary = "standin" + Guid.NewGuid().ToString("N").Substring(0, 16);

        public void AddField(string fieldName, string value) => m_Fields.Add((fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) =>
            m_Files.Add((fieldName, contents, fileName, mimeType ?? "application/octet-stream"));

        // The fields as added, in order (the HTTP stand-ins read them).
        public IReadOnlyList<(string name, string value)> fields => m_Fields;

        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            ["Content-Type"] = m_Files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + m_Boundary + "\""
        };

        public byte[] data
        {
            get
            {
                if (m_Files.Count == 0)
                {
                    var sb = new StringBuilder();
                    foreach (var (n, v) in m_Fields)
                        sb.Append(sb.Length > 0 ? "&" : "").Append(Uri.EscapeDataString(n)).Append('=').Append(Uri.EscapeDataString(v));
                    return Encoding.UTF8.GetBytes(sb.ToString());
                }
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var (n, v) in m_Fields)
                    W("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + n + "\"\r\n\r\n" + v + "\r\n");
                foreach (var (n, d, f, m) in m_Files)
                {
                    W("--" + m_Boundary + "\r\nContent-Disposition: form-data; name=\"" + n + "\"; filename=\"" + f + "\"\r\nContent-Type: " + m + "\r\n\r\n");
                    ms.Write(d, 0, d.Length);
                    W("\r\n");
                }
                W("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
