using System.ComponentModel;

namespace SmartView
{
    /// <summary>
    /// One slot of a reader's catalog of object names. IsChanged marks a name edited since it was
    /// read, so that only such slots are written back.
    /// </summary>
    public class CatalogItem
    {
        string objectName;

        /// <summary>The name ends at its first zero character, as the device stores it.</summary>
        public CatalogItem(byte num, string objectName)
        {
            Num = num;
            this.objectName = objectName.Split('\0')[0];
        }

        public byte Num { get; }

        public string ObjectName
        {
            get { return objectName; }
            set
            {
                if (value == objectName) return;
                objectName = value;
                IsChanged = true;
            }
        }

        [Browsable(false)]
        public bool IsChanged { get; private set; }
    }
}
