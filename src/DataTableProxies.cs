using System.ComponentModel;
using System.AddIn.Pipeline;
using System.Collections.Generic;
using System.Collections;
using DataViewerPipelineCommon;
using TORLANOR.ThermaDataStudio.AddInViews;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Concurrent;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// Wraps a data table row so that its values can be bound column by column.
    /// </summary>
    /// <seealso cref="CustomTypeDescriptor"/>
    public class DataTableProxyRow : ICustomTypeDescriptor
    {
        /// <summary>
        /// The wrapped row. While it is null, the integer indexer returns null for every column
        /// that is not already cached.
        /// </summary>
        private IDataTableRow proxyRow;
        private DataTableProxyCollection theProxy;
        /// <summary>
        /// Holds the value first reconstituted for each column index, including the negative
        /// statistic indices. Nothing here ever clears an entry, so later reads of that index
        /// return the cached object.
        /// </summary>
        private ConcurrentDictionary<int, Object> mapOfReturnedValues;
        /// <summary>
        /// True: probe readings are returned as double (Reading + Offset). False: they are returned
        /// as ProbeReadingClass. The statistics read the probe readings in either mode.
        /// </summary>
        private bool returnDouble;
        /// <summary>
        /// Each group of three (temperature, humidity, voltage) is filled together the first time
        /// any index in that group is requested. After that the group is reused.
        /// </summary>
        private Nullable<decimal> cacheTempMax;
        private Nullable<decimal> cacheTempMin;
        private Nullable<decimal> cacheTempAve;
        private Nullable<decimal> cacheHumidityMax;
        private Nullable<decimal> cacheHumidityMin;
        private Nullable<decimal> cacheHumidityAve;
        private Nullable<decimal> cacheVoltageMax;
        private Nullable<decimal> cacheVoltageMin;
        private Nullable<decimal> cacheVoltageAve;

        public DataTableProxyRow(IDataTableRow row, DataTableProxyCollection theProxy, bool returnDoubleNotProbeReadingClass)
        {
            proxyRow = row;
            this.theProxy = theProxy;
            mapOfReturnedValues = new ConcurrentDictionary<int, object>();
            returnDouble = returnDoubleNotProbeReadingClass;
        }

        public int RowId
        {
            get
            {
                return proxyRow.RowId;
            }
        }

        #region IDataTableRow Members
        /// <summary>
        /// Non-negative indices are data columns. The negative ones are statistics: -1..-4 are
        /// temperature max, min, average and range, -5..-8 are the same for humidity, and -9..-12
        /// for voltage.
        /// </summary>
        public object this[int index]
        {
            get
            {
                object ret;
                if (mapOfReturnedValues.TryGetValue(index, out ret))
                {
                    return ret;
                }
                if (proxyRow == null)
                {
                    return null;
                }
                object answer = index < 0 ? GetStatisticsAnswer(index) : ReconstituteObject(proxyRow[index], returnDouble);
                // TryAdd leaves an entry that another thread stored first unchanged. This caller
                // still returns its own freshly computed answer.
                mapOfReturnedValues.TryAdd(index, answer);
                return answer;
            }
            set
            {
            }
        }

        /// <summary>
        /// Builds one statistic from the readings of every probe of the matching kind in this row.
        /// Example: temperatures 20.5, 22.0 and 21.5 give max 22.0, min 20.5, average 21.333… and
        /// range 1.5. Returns null when the group has no readable values. An index outside -1..-12
        /// returns a reading with only the zero offset set.
        /// </summary>
        private ProbeReadingClass GetStatisticsAnswer(int index)
        {
            ProbeReadingClass answer = new ProbeReadingClass();
            // The offset is zero so that Reading alone holds the statistic.
            answer.Offset = 0.0m;
            if (index <= -1 && index >= -4)
            {
                if (!cacheTempMax.HasValue)
                {
                    // Extreme seeds make sure the first reading replaces both min and max.
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a temperature probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in theProxy.GetProbesWhichAre(ProbeTypeClass.Temperature))
                    {
                        ProbeReadingClass value = ReconstituteObject(proxyRow[col], false) as ProbeReadingClass;
                        if (value != null)
                        {
                            // The calibration offset is applied before comparing and summing.
                            decimal reading = value.Reading + value.Offset;
                            if (reading < Tmin)
                            {
                                Tmin = reading;
                            }
                            if (reading > Tmax)
                            {
                                Tmax = reading;
                            }
                            Tave += reading;
                            count++;
                        }
                    }
                    // now try to insert those values into the table as the cache.
                    if (count > 0)
                    {
                        cacheTempMax = Tmax;
                        cacheTempMin = Tmin;
                        cacheTempAve = Tave / count;
                    }
                    else
                    {
                        // The caches stay empty, so the next request scans the columns again.
                        return null;
                    }
                }
                if (index == -1)
                {
                    answer.Reading = cacheTempMax.Value;
                }
                if (index == -2)
                {
                    answer.Reading = cacheTempMin.Value;
                }
                if (index == -3)
                {
                    answer.Reading = cacheTempAve.Value;
                }
                if (index == -4)
                {
                    answer.Reading = cacheTempMax.Value - cacheTempMin.Value;
                }
            }
            if (index <= -5 && index >= -8)
            {
                if (!cacheHumidityMax.HasValue)
                {
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a humidity probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in theProxy.GetProbesWhichAre(ProbeTypeClass.Humidity))
                    {
                        ProbeReadingClass value = ReconstituteObject(proxyRow[col], false) as ProbeReadingClass;
                        if (value != null)
                        {
                            decimal reading = value.Reading + value.Offset;
                            if (reading < Tmin)
                            {
                                Tmin = reading;
                            }
                            if (reading > Tmax)
                            {
                                Tmax = reading;
                            }
                            Tave += reading;
                            count++;
                        }
                    }
                    // now try to insert those values into the table as the cache.
                    if (count > 0)
                    {
                        cacheHumidityMax = Tmax;
                        cacheHumidityMin = Tmin;
                        cacheHumidityAve = Tave / count;
                    }
                    else
                    {
                        return null;
                    }
                }
                if (index == -5)
                {
                    answer.Reading = cacheHumidityMax.Value;
                }
                if (index == -6)
                {
                    answer.Reading = cacheHumidityMin.Value;
                }
                if (index == -7)
                {
                    answer.Reading = cacheHumidityAve.Value;
                }
                if (index == -8)
                {
                    answer.Reading = cacheHumidityMax.Value - cacheHumidityMin.Value;
                }
            }
            if (index <= -9 && index >= -12)
            {
                if (!cacheVoltageMax.HasValue)
                {
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a voltage probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in theProxy.GetProbesWhichAre(ProbeTypeClass.Voltage))
                    {
                        ProbeReadingClass value = ReconstituteObject(proxyRow[col], false) as ProbeReadingClass;
                        if (value != null)
                        {
                            decimal reading = value.Reading + value.Offset;
                            if (reading < Tmin)
                            {
                                Tmin = reading;
                            }
                            if (reading > Tmax)
                            {
                                Tmax = reading;
                            }
                            Tave += reading;
                            count++;
                        }
                    }
                    // now try to insert those values into the table as the cache.
                    if (count > 0)
                    {
                        cacheVoltageMax = Tmax;
                        cacheVoltageMin = Tmin;
                        cacheVoltageAve = Tave / count;
                    }
                    else
                    {
                        return null;
                    }
                }
                if (index == -9)
                {
                    answer.Reading = cacheVoltageMax.Value;
                }
                if (index == -10)
                {
                    answer.Reading = cacheVoltageMin.Value;
                }
                if (index == -11)
                {
                    answer.Reading = cacheVoltageAve.Value;
                }
                if (index == -12)
                {
                    answer.Reading = cacheVoltageMax.Value - cacheVoltageMin.Value;
                }
            }
            return answer;
        }

        /// <summary>
        /// Turns the string form of a cell back into an object. Values prefixed "PRC|" are probe
        /// readings. DateTime is stored as the text of a ToBinary Int64, and decimal is stored as
        /// invariant-culture text. Any other type yields null. Activator.CreateInstance requires
        /// the item type to have a parameterless constructor.
        /// </summary>
        public static object ReconstituteObject(IDataTableRowValue value, bool returnDouble)
        {
            if (value == null)
            {
                return null;
            }
            if (value.ItemType == typeof(DBNull))
            {
                return null;
            }
            if (value.ItemType == typeof(string))
            {
                // The probe-reading prefix is matched ordinally and ignores case.
                if (value.ItemValue.StartsWith("PRC|", StringComparison.OrdinalIgnoreCase))
                {
                    // Just convert the Probe readings back to their value, not the
                    // full object
                    if (returnDouble)
                    {
                        object returnR = ProbeReadingClass.Parse(value.ItemValue);
                        ProbeReadingClass probeRead = returnR as ProbeReadingClass;
                        if (probeRead != null)
                        {
                            return (double)(probeRead.Reading + probeRead.Offset);
                        }
                        // This is reached only when Parse returns something other than a
                        // ProbeReadingClass. It relies on that result converting to double.
                        return (double)returnR;
                    }
                    else
                    {
                        return ProbeReadingClass.Parse(value.ItemValue);
                    }
                }
                else
                {
                    return value.ItemValue;
                }
            }

            object o = Activator.CreateInstance(value.ItemType);
            if (o is DateTime)
            {
                // Invariant culture keeps parsing independent of the user's regional settings.
                return DateTime.FromBinary(Int64.Parse(value.ItemValue, CultureInfo.InvariantCulture));
            }
            if (o is Decimal)
            {
                return Decimal.Parse(value.ItemValue, CultureInfo.InvariantCulture);
            }
            if (o is ProbeReadingClass)
            {
                if (returnDouble)
                {
                    return (double)ProbeReadingClass.Parse(value.ItemValue);
                }
                else
                {
                    return ProbeReadingClass.Parse(value.ItemValue);
                }
            }
            return null;
        }

        public object this[string name]
        {
            get
            {
                return ReconstituteObject(proxyRow[name], returnDouble);
            }
            set
            {
            }
        }
        #endregion

        public override string ToString()
        {
            return this[0]?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public AttributeCollection GetAttributes()
        {
            return new AttributeCollection(new Attribute[] { });
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public string GetClassName()
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public string GetComponentName()
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public TypeConverter GetConverter()
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return new EventDescriptorCollection(null);
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public EventDescriptorCollection GetEvents()
        {
            return new EventDescriptorCollection(null);
        }

        /// <summary>
        /// Call the method for the table to return the collection.
        /// By using the named method it means that changes
        /// to this will cause a change to the collection to occur.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Every row defers to the collection, so all rows expose one shared set of column
            // descriptors.
            return theProxy.GetItemProperties(null);
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// Custom Type Descriptor interface implementation
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public object GetReadingForProbe(int p)
        {
            Nullable<decimal> value = proxyRow.GetReadingForProbe(p);
            if (!value.HasValue)
            {
                return null;
            }
            if (returnDouble)
            {
                return (double)value.Value;
            }
            else
            {
                return value.Value;
            }
        }
    }

    // -------------------------------------------------------------------
    /// <summary>
    /// An enumerator to use when someone wants to run through the Rows without
    /// using a foreach construct.
    /// </summary>
    public sealed class DataTableProxyEnumerator : IEnumerator<DataTableProxyRow>
    {
        /// <summary>
        /// Iterates by index over the collection's rows.
        /// </summary>
        private DataTableProxyCollection theProxy;
        private int position;

        public DataTableProxyEnumerator(DataTableProxyCollection proxy)
        {
            theProxy = proxy;
            position = -1;
        }

        #region IEnumerator<DataProxyRow> Members

        public bool MoveNext()
        {
            position++;
            return position < theProxy.Count;
        }

        public void Reset()
        {
            position = -1;
        }

        public object Current
        {
            get { return theProxy[position]; }
        }

        DataTableProxyRow IEnumerator<DataTableProxyRow>.Current
        {
            get { return (DataTableProxyRow)Current; }
        }

        public void Dispose()
        {
        }

        #endregion
    }

    // ----------------------------------------------------------------
}
