using System;
using System.Text;

namespace SmartView
{
    /// <summary>
    /// NB-IoT settings of a logger_nb, read from the 160-byte buffer that the four reply chunks
    /// fill: APN at 32, user at 64, password at 96 and server at 128, each ASCII and zero-ended
    /// within its 32 bytes.
    /// </summary>
    public class NBConfig
    {
        public string APN { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }

        public NBConfig(byte[] buffer)
        {
            APN = Field(buffer, 32);
            User = Field(buffer, 64);
            Password = Field(buffer, 96);
            Server = Field(buffer, 128);
        }

        static string Field(byte[] buffer, int start)
        {
            int end = Array.IndexOf(buffer, (byte)0, start, 32);
            return Encoding.ASCII.GetString(buffer, start, (end < 0 ? start + 32 : end) - start);
        }
    }
}
