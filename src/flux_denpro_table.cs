/*
 * Stores processed flux results through LINQ to SQL and packs per-point flux readings into binary
 * blobs for the table's data column. An array of FluxDirectionData becomes eight bytes per element
 * with ToBinary, and ToFluxDirectionData reads the same layout back from a byte array or a Binary.
 * FluxResult is the DataContext whose Flux_processed_result table maps rows onto the attributed
 * Flux_processed_result class. That class raises changing and changed notifications around each
 * stored value so the context can track edits before SubmitChanges. FluxInoutData is a plain
 * holder with no code of its own here.
 */
using System;
using LidarWare.Tools;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.ComponentModel;

namespace Flux.Data
{
    public class FluxDirectionData
    {
        public float Value { set; get; }
        public float Direction { set; get; }
    }

    public static class FluxDirectionDataHelper
    {
        /// <summary>
        /// Writes each element as two 4-byte floats, Value first and then Direction, so the blob is
        /// 8 × data.Length bytes long; an empty array gives an empty Binary, and a null array
        /// throws when the foreach starts.
        /// </summary>
        public static Binary ToBinary(this FluxDirectionData[] data)
        {
            Binary result = null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms))
                {
                    foreach (FluxDirectionData value in data)
                    {
                        bw.Write(value.Value);
                        bw.Write(value.Direction);
                    }
                    // The byte array converts to Binary implicitly; it is taken while the writer
                    // and stream are still open.
                    result = ms.ToArray();
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the layout written by ToBinary, 8 bytes per element; whole elements only, so a
        /// 20-byte buffer yields 2 elements and its last 4 bytes are ignored.
        /// </summary>
        public static FluxDirectionData[] ToFluxDirectionData(this byte[] buf)
        {
            int length = buf.Length/8;
            FluxDirectionData[] pData = new FluxDirectionData[length];
            for (int i = 0; i < length; i++)
            {
                // Element i starts at byte i*8, so for i = 2 Value comes from offset 16 and
                // Direction from offset 20.
                pData[i] = new FluxDirectionData
                               {
                                   Value = BitConverter.ToSingle(buf, i*8),
                                   Direction = BitConverter.ToSingle(buf, i*8 + 4)
                               };
            }
            return pData;
        }

        public static FluxDirectionData[] ToFluxDirectionData(this Binary bin)
        {
            // Copies the Binary's bytes into an array and decodes that copy with the byte[]
            // overload.
            return bin.ToArray().ToFluxDirectionData();
        }
    }

    public class FluxInoutData
    {
        public System.DateTime AcquiredTime { get; set; }

        public int DataType { get; set; }

        public float SpaceResolution { get; set; }

        public float[] Value { set; get; }

        public GeoLocation Location { get; set; }
    }

    /// <summary>
    /// LINQ to SQL context whose constructors all pass a connection and a mapping source to
    /// DataContext.
    /// </summary>
    public class FluxResult : DataContext
    {
        /// <summary>
        /// One attribute-based mapping shared by the two constructors without a mapping source; it
        /// reads the Table and Column attributes on the entity class.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        public FluxResult(string connection)
            : base(connection, mappingSource)
        {
        }

        public FluxResult(IDbConnection connection)
            : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// Here the mappingSource parameter hides the static field, so the caller's mapping is used
        /// instead.
        /// </summary>
        public FluxResult(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public FluxResult(IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public Table<Flux_processed_result> Flux_processed_result
        {
            get
            {
                // GetTable gives the table of the context's rows of this entity type.
                return this.GetTable<Flux_processed_result>();
            }
        }
    }

    /// <summary>
    /// The primary key is the pair acquiredAt plus dataType, so two rows may share a time only if
    /// their data types differ.
    /// </summary>
    [Table(Name = "flux_processed_result")]
    public class Flux_processed_result : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name, sent on every changing event, so
        /// PropertyChanging never says which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private DateTime _AcquiredAt;
        private int _DataType;
        private Binary _Data;
        private float _Resolution;

        private float? _Longitude;
        private float? _Latitude;
        private float? _Altitude;


        public Flux_processed_result()
        {
        }

        /// <summary>
        /// Each setter does nothing when the value is unchanged; otherwise it raises
        /// PropertyChanging before assigning and PropertyChanged after, which lets a tracking
        /// context see the row before the edit.
        /// </summary>
        [Column(Name = "acquiredAt", Storage = "_AcquiredAt", DbType = "DateTime NOT NULL", IsPrimaryKey = true)]
        public DateTime AcquiredAt
        {
            get
            {
                return this._AcquiredAt;
            }
            set
            {
                if ((this._AcquiredAt != value))
                {
                    this.SendPropertyChanging();
                    this._AcquiredAt = value;
                    this.SendPropertyChanged("AcquiredAt");
                }
            }
        }

        [Column(Name = "dataType", Storage = "_DataType", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                if ((this._DataType != value))
                {
                    this.SendPropertyChanging();
                    this._DataType = value;
                    this.SendPropertyChanged("DataType");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves the blob out of the optimistic concurrency check on update.
        /// </summary>
        [Column(Name = "data", Storage = "_Data", DbType = "Image", UpdateCheck = UpdateCheck.Never)]
        public Binary Data
        {
            get
            {
                return this._Data;
            }
            set
            {
                if ((this._Data != value))
                {
                    this.SendPropertyChanging();
                    this._Data = value;
                    this.SendPropertyChanged("Data");
                }
            }
        }

        [Column(Name = "resolution", Storage = "_Resolution", DbType = "Float NOT NULL")]
        public float Resolution
        {
            get
            {
                return this._Resolution;
            }
            set
            {
                if ((this._Resolution != value))
                {
                    this.SendPropertyChanging();
                    this._Resolution = value;
                    this.SendPropertyChanged("Resolution");
                }
            }
        }

        /// <summary>
        /// Longitude, latitude and altitude are nullable to match their nullable Float columns.
        /// </summary>
        [Column(Name = "longitude", Storage = "_Longitude", DbType = "Float")]
        public float? Longitude
        {
            get
            {
                return this._Longitude;
            }
            set
            {
                if ((this._Longitude != value))
                {
                    this.SendPropertyChanging();
                    this._Longitude = value;
                    this.SendPropertyChanged("Longitude");
                }
            }
        }

        [Column(Name = "latitude", Storage = "_Latitude", DbType = "Float")]
        public float? Latitude
        {
            get
            {
                return this._Latitude;
            }
            set
            {
                if ((this._Latitude != value))
                {
                    this.SendPropertyChanging();
                    this._Latitude = value;
                    this.SendPropertyChanged("Latitude");
                }
            }
        }

        [Column(Name = "altitude", Storage = "_Altitude", DbType = "Float")]
        public float? Altitude
        {
            get
            {
                return this._Altitude;
            }
            set
            {
                if ((this._Altitude != value))
                {
                    this.SendPropertyChanging();
                    this._Altitude = value;
                    this.SendPropertyChanged("Altitude");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, as does SendPropertyChanged.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new PropertyChangedEventArgs carries the name of the property that changed.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
