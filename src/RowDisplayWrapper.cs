/*
 * Wraps one host data row so that a grid can bind to it through ICustomTypeDescriptor. Once per
 * wrapper, GetProperties builds a descriptor for each column the column delegate returns, plus
 * twelve more constructed from the indexes -12 to -1, and the int indexer answers both ranges.
 * Non-negative indexes and names decode the row's stored text through ReconstituteObject into
 * strings, dates, decimals or probe readings. Negative indexes return the row's maximum, minimum,
 * average and spread for temperature, humidity and voltage probes, whose columns come from the
 * probes delegate. Each type's figures are computed on first request and then cached in fields.
 */
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using DataViewerPipelineCommon;
using TORLANOR.ThermaDataStudio.AddInViews;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Concurrent;
using System;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace MSDataViewer.AddInViews
{
    /// <summary>
    /// This is the class that wraps each row of the grid so it can have the appropriate values displayed.
    /// </summary>
    /// <remarks>
    /// <para>Created 21/10/2008 7:24:37 PM</para>
    /// </remarks>
    public class RowDisplayWrapper : ICustomTypeDescriptor
    {

        #region Private Members
        private IDataTableRow proxyRow;
        /// <summary>
        /// Filled by the int indexer, which keeps the first value stored for each index.
        /// </summary>
        private ConcurrentDictionary<int, Object> mapOfReturnedValues;
        /// <summary>
        /// Chooses the shape of probe readings from both indexers: true gives a double and false a
        /// ProbeReadingClass. The statistics ignore it and always decode readings as
        /// ProbeReadingClass.
        /// </summary>
        private bool returnDouble;
        /// <summary>
        /// Each group of three caches one probe type's maximum, minimum and average for this row.
        /// The Max field's HasValue marks the whole group as computed.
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
        #endregion

        /// <summary>
        /// Neither delegate is called here. getProbe runs on the first statistic request for each
        /// probe type, and getColumnNames on the first GetProperties call.
        /// </summary>
        public RowDisplayWrapper(IDataTableRow row, bool returnDoubleNotPRC, GetProbesWhichAreType getProbe, GetColumnNamesDelegate getColumnNames)
        {
            proxyRow = row;
            this.mapOfReturnedValues = new ConcurrentDictionary<int, object>();
            this.returnDouble = returnDoubleNotPRC;
            _getProbesWhichAre = getProbe;
            _getColumnNames = getColumnNames;
        }

        /// <inheritdoc/>
        public int RowID { get { return proxyRow.RowId; } }

        #region IDataTableRow Members
        /// <inheritdoc/>
        public object this[int index]
        {
            get
            {
                object ret;
                // Negative indexes are statistic columns, not host columns, and never reach
                // proxyRow.
                if (index < 0)
                {
                    ret = GetStatisticsAnswer(index);
                }
                else
                {
                    ret = ReconstituteObject(proxyRow[index], this.returnDouble);
                }
                // TryAdd leaves an existing entry unchanged, so a repeated read still returns the
                // freshly computed ret while the map keeps the first value.
                mapOfReturnedValues.TryAdd(index, ret);
                return ret;
            }
            // Assignments are accepted and discarded, so row data cannot be changed through this
            // wrapper.
            set
            {
            }
        }

        /// <summary>
        /// Returns the column numbers of the probes of one type; GetStatisticsAnswer reads exactly
        /// those columns of the row.
        /// </summary>
        public delegate List<Int32> GetProbesWhichAreType(ProbeTypeClass value);

        private GetProbesWhichAreType _getProbesWhichAre;

        /// <summary>
        /// Maps -1 to -4 onto temperature, -5 to -8 onto humidity and -9 to -12 onto voltage, each
        /// in the order maximum, minimum, average, then maximum minus minimum. With a 20.5 reading
        /// plus 0.5 offset and a 19.0 reading with no offset, -1 gives 21.0, -2 gives 19.0, -3
        /// gives 20.0 and -4 gives 2.0. Any index below -12 returns the new answer with only Offset
        /// set.
        /// </summary>
        private ProbeReadingClass GetStatisticsAnswer(int index)
        {
            ProbeReadingClass answer = new ProbeReadingClass();
            // The statistic already includes each probe's offset, so the result carries a zero
            // offset.
            answer.Offset = 0.0m;
            // Type: TEMPERATURE
            if (index <= -1 && index >= -4)
            {
                // Only the first request for a type scans the columns; later requests for any of
                // its four indexes read the cache.
                if (!cacheTempMax.HasValue)
                {
                    // Starting at the extremes lets the first reading replace both bounds.
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a temperature probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in _getProbesWhichAre(ProbeTypeClass.Temperature))
                    {
                        // Decoding with false forces a ProbeReadingClass. Plain strings, DBNull
                        // cells and other types become null through the as cast and are skipped.
                        ProbeReadingClass value = ReconstituteObject(proxyRow[col], false) as ProbeReadingClass;
                        if (value != null)
                        {
                            // Reading plus Offset is the corrected value that the statistics use.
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
                        // Decimal division keeps the fraction, so readings of 20 and 21 average to
                        // 20.5 exactly.
                        cacheTempAve = Tave / count;
                    }
                    else
                    {
                        // With no usable readings nothing is cached, so the scan is repeated on
                        // every later request and the caller gets null.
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
                    // The spread is derived from the cached bounds rather than stored.
                    answer.Reading = cacheTempMax.Value - cacheTempMin.Value;
                }
            }
            // Type: HUMDITY
            if (index <= -5 && index >= -8)
            {
                // The same scan as for temperature, run over the humidity probe columns and
                // filling the humidity cache.
                if (!cacheHumidityMax.HasValue)
                {
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a humidity probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in _getProbesWhichAre(ProbeTypeClass.Humidity))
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
            // Type: VOLTAGE
            if (index <= -9 && index >= -12)
            {
                // The same scan again, run over the voltage probe columns.
                if (!cacheVoltageMax.HasValue)
                {
                    decimal Tmin = decimal.MaxValue;
                    decimal Tmax = decimal.MinValue;
                    decimal Tave = 0.0m;
                    int count = 0;
                    // sift through all the columns: Is column a voltage probe value? and not null?
                    // if so, use that column number to estimate the calculations above.
                    // if any errors in the data don't throw, just exclude it.
                    foreach (int col in _getProbesWhichAre(ProbeTypeClass.Voltage))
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
            // Reached after a group's value was set, or straight away for an index outside -1 to
            // -12.
            return answer;
        }


        /// <summary>
        /// Same encoding as the proxy row. Here the prefix check uses the current culture, and the
        /// numbers are parsed as invariant-culture text, as the host writes them.
        /// </summary>
        public static object ReconstituteObject(IDataTableRowValue value, bool returnDouble)
        {
            // A DBNull item type marks an empty cell.
            if (value.ItemType == typeof(DBNull))
            {
                return null;
            }
            if (value.ItemType == typeof(string))
            {
                // Strings with this prefix carry a serialized probe reading; any other string is
                // returned unchanged.
                if (value.ItemValue.StartsWith("PRC|"))
                {
                    // Just convert the Probe readings back to their value, not the
                    // full object
                    if (returnDouble)
                    {
                        // With returnDouble set, the parsed result is cast straight to double.
                        return (double)ProbeReadingClass.Parse(value.ItemValue);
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

            // The instance exists only so its type can be tested with is; a type with no public
            // parameterless constructor makes this throw.
            Object o = Activator.CreateInstance(value.ItemType);
            if (o is DateTime)
            {
                // The text is read as the Int64 form produced by DateTime.ToBinary, so FromBinary
                // restores both the value and its Kind.
                return DateTime.FromBinary(Int64.Parse(value.ItemValue, CultureInfo.InvariantCulture));
            }
            if (o is Decimal)
            {
                // Invariant parsing means "12.5" reads as twelve and a half, whatever the user's
                // decimal separator.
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
            // Any other type, such as Int32 or Boolean, comes back as null.
            return null;
        }

        /// <inheritdoc/>
        public object this[string name]
        {
            get
            {
                // Lookups by name skip both the statistics and the value map, and decode afresh on
                // every call.
                return ReconstituteObject(proxyRow[name], this.returnDouble);
            }
            set
            {
            }
        }

        #endregion

        /// <inheritdoc/>
        public override String ToString()
        {
            // Shows column 0's decoded value, or an empty string when it is null.
            return this[0]?.ToString() ?? string.Empty;
        }


        /// <summary>
        /// Supplies the host's columns; it is called once per wrapper, when GetProperties first
        /// builds its collection.
        /// </summary>
        public delegate IList<IDataTableColumn> GetColumnNamesDelegate();

        private GetColumnNamesDelegate _getColumnNames;

        #region ICustomTypeDescriptor Members

        /// <inheritdoc/>
        public AttributeCollection GetAttributes()
        {
            // No attributes, given as an empty collection rather than null.
            return new AttributeCollection(new Attribute[] { });
        }

        /// <inheritdoc/>
        public String GetClassName()
        {
            return null;
        }

        /// <inheritdoc/>
        public String GetComponentName()
        {
            return null;
        }

        /// <inheritdoc/>
        public TypeConverter GetConverter()
        {
            return null;
        }

        /// <inheritdoc/>
        public EventDescriptor GetDefaultEvent()
        {
            return null;
        }

        /// <inheritdoc/>
        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        /// <inheritdoc/>
        public object GetEditor(Type editorBaseType)
        {
            return null;
        }

        /// <inheritdoc/>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            // The wrapper exposes no events to the descriptor system.
            return new EventDescriptorCollection(null);
        }

        /// <inheritdoc/>
        public EventDescriptorCollection GetEvents()
        {
            return new EventDescriptorCollection(null);
        }

        /// <summary>
        /// Store the original properties here so that they are not
        /// reconstituted with each redraw of this area as they change
        /// quite often!
        /// </summary>
        private PropertyDescriptorCollection tableProperties;

        /// <inheritdoc/>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Once built, the same collection is returned whatever attributes are passed, so later
            // column changes are not picked up by this wrapper.
            if (tableProperties != null)
            {
                return tableProperties;
            }
            else
            {
                // Emulate the .GetItemProperties(null) class from DataTableProxyCollection
                List<PropertyDescriptor> propList = new List<PropertyDescriptor>();
                // The host columns come first, in the order the delegate returns them.
                IList<IDataTableColumn> columns = this._getColumnNames();
                foreach (IDataTableColumn col in columns)
                {
                    propList.Add(new DataProxyColumnPropertyDescriptor(col));
                }
                // Then one descriptor per statistic index, from -12 up to -1, matching the ranges
                // that GetStatisticsAnswer answers.
                for (int i = -12; i < 0; i++)
                {
                    propList.Add(new DataProxyColumnPropertyDescriptor(i));    
                }
                // Cached here so later calls skip both the delegate and the descriptor
                // construction.
                this.tableProperties = new PropertyDescriptorCollection(propList.ToArray());
                return tableProperties;
            }
        }

        /// <inheritdoc/>
        public PropertyDescriptorCollection GetProperties()
        {
            // The parameterless overload returns the same cached collection.
            return GetProperties(null);
        }

        /// <inheritdoc/>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Every descriptor gets this wrapper as its owner, whichever property is asked about.
            return this;
        }

        #endregion
    }
}
