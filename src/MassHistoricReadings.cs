/*
 * Decodes a flat byte array of historic readings into a per-probe map from timestamp to value. All
 * decoding happens once, in the constructor, and the original array is kept for GetByteArray. A
 * lookup by probe id returns that probe's sorted map, or null for an unknown id.
 */
namespace MSDataViewer.AddInViews
{
    using System;
    using System.AddIn.Pipeline;
    using System.AddIn.Contract;
    using System.AddIn.Hosting;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DataViewerPipelineCommon;
    using System.Linq;
    using System.Collections.Concurrent;
    using System.Windows;
    using System.Windows.Controls;
    using TORLANOR.ThermaDataStudio.AddInViews;
    using System.Linq.Expressions;

    public class MassHistoricReadings
    {
        private readonly ConcurrentDictionary<Int32, SortedDictionary<DateTime, decimal>> store;
        private byte[] _byteArray;

        /// <summary>
        /// Give the bytearray from the V8 Host and it will create a dictionary of all the
        /// historic readings stored.
        /// </summary>
        /// <param name="value"></param>
        /// <remarks>
        /// 	<para>Created 28/09/2008 12:42:12</para>
        /// </remarks>
        public MassHistoricReadings(byte[] value)
        {
            // The array is kept by reference, so GetByteArray returns this same instance.
            _byteArray = value;
            store = new ConcurrentDictionary<int, SortedDictionary<DateTime, decimal>>();
            // each block is 20 bytes.
            // int32, long, long
            // probeID, TimeStamp, Value.
            for (int i = 0; i < value.GetLength(0); i += 20)
            {
                // BitConverter uses the machine's byte order. The length must be a multiple of 20,
                // because a shorter final block makes these reads throw.
                Int32 probeID = BitConverter.ToInt32(value, i);
                Int64 timestamp = BitConverter.ToInt64(value, i + 4);
                // FromOACurrency treats the Int64 as a value with four implied decimal places, so
                // 125000 becomes 12.5.
                Int64 decimalbits = BitConverter.ToInt64(value, i + 12);
                SortedDictionary<DateTime, decimal> list;
                if (store.TryGetValue(probeID, out list))
                {
                    // Add throws if this probe already has a reading at the same timestamp, so one
                    // duplicate entry aborts the whole decode.
                    list.Add(DateTime.FromBinary(timestamp), Decimal.FromOACurrency(decimalbits));
                }
                else
                {
                    list = new SortedDictionary<DateTime, decimal>();
                    list.Add(DateTime.FromBinary(timestamp), Decimal.FromOACurrency(decimalbits));
                    store[probeID] = list;
                }
            }
        }

        public ICollection<Int32> probeIDs
        {
            get
            {
                // ConcurrentDictionary.Keys returns a snapshot copy of the probe ids.
                return store.Keys;
            }
        }

        public SortedDictionary<DateTime, decimal> this[Int32 probeID]
        {
            get
            {
                SortedDictionary<DateTime, decimal> value;
                if (!store.TryGetValue(probeID, out value))
                {
                    // An unknown probe id gives null rather than an exception; a known one gives
                    // the stored sorted map itself, not a copy.
                    return null;
                }
                return value;
            }
        }

        public byte[] GetByteArray()
        {
            return _byteArray;
        }
    }

  
}
