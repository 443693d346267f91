namespace SmartView
{
    /// <summary>
    /// LoRaWAN settings of a logger_lora: the EUIs and the application key as hex strings, two
    /// characters a byte, and the receive and join delays.
    /// </summary>
    public class LoraConfig
    {
        public string AppEUI { get; set; }
        public string DevEUI { get; set; }
        public string AppKey { get; set; }
        public ushort Rx_Delay { get; set; }
        public ushort Join_Delay { get; set; }
    }
}
