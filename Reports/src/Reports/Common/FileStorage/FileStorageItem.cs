/*
 * Holds a stored file's id, name and raw bytes. Only the three-argument constructor requires an
 * id, and it throws ArgumentNullException on null. The other two leave Id null, which is how
 * ConvertToTransport tells a reference to a stored file apart from bytes sent inline.
 */
using System;
using Com.Torsatra.ServiceManager.BaseUI;
using Com.Torsatra.ServiceManager.BizLogic;

namespace Com.Torsatra.ServiceManager.Reports.Reports.Common.FileStorage
{
    public class FileStorageItem
    {
        public FileStorageItem(BLBaseGUID id, string name, byte[] bytes)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
            Name = name;
            Bytes = bytes;
        }

        public FileStorageItem(byte[] bytes)
        {
            Bytes = bytes;
        }

        public FileStorageItem(string name, byte[] bytes)
        {
            Name = name;
            Bytes = bytes;
        }

        public BLBaseGUID Id { get; }

        public string Name { get; }

        public byte[] Bytes { get; }
    }
}
