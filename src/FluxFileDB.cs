/*
 * Maps a device table and a raw acquisition table to entity classes through LINQ to SQL
 * attributes, and exposes both as queryable tables on a DataContext. Callers build the context
 * from a connection and query or add rows through the Table properties. Nothing is written until
 * SubmitChanges runs on that context. Every entity setter raises PropertyChanging before it stores
 * a new value and PropertyChanged after it, and the context's change tracker relies on this to
 * learn what to update.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;

namespace Flux.Data
{
	/// <summary>
	/// Each instance keeps its own change tracker and identity cache, so entities read through one
	/// instance should be changed and submitted through that same instance.
	/// </summary>
	public class FluxFileDB : DataContext
	{
		/// <summary>
		/// Used by the single-argument constructors; AttributeMappingSource builds the table and
		/// column mapping from the Table and Column attributes, and one static source lets that
		/// model be reused across contexts.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Accepts a connection string or a database file path, and uses the attribute mapping.
        /// </summary>
        public FluxFileDB(string connection) :
			base(connection, mappingSource)
		{
		}
        public FluxFileDB(IDbConnection connection) :
			base(connection, mappingSource)
		{
		}
        /// <summary>
        /// Here the mappingSource parameter hides the static field, so these overloads use the
        /// caller's mapping, such as an XmlMappingSource, instead of the attributes.
        /// </summary>
        public FluxFileDB(string connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}
        public FluxFileDB(IDbConnection connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}
		/// <summary>
		/// GetTable returns the context's table for Dev_info rows; a query built on it reaches the
		/// database only when it is enumerated.
		/// </summary>
		public Table<Dev_info> Dev_info
		{
			get
			{
				return this.GetTable<Dev_info>();
			}
		}
		public Table<Flux_raw_data> Flux_raw_data
		{
			get
			{
				return this.GetTable<Flux_raw_data>();
			}
		}
	}
	#region 表映射
	/// <summary>
	/// One row per device, keyed by a Guid; its setters follow the pattern described on Dev_id.
	/// </summary>
	[Table(Name = "dev_info")]
	public class Dev_info : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private Guid _Dev_id;
		private string _PMComputeParameters;
		private string _Dev_name;

		public Dev_info()
		{
		}

		/// <summary>
		/// Primary key: the context identifies rows by it and keeps at most one tracked object per
		/// key, and it does not allow the key of a tracked entity to change.
		/// </summary>
		[Column(Name = "dev_id", Storage = "_Dev_id", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
		public Guid Dev_id
		{
			get
			{
				return this._Dev_id;
			}
			set
			{
				// Assigning the value already held raises no events, so the tracker sees no
				// change.
				if (this._Dev_id != value)
				{
					// PropertyChanging must fire before the field changes, because the context
					// listens to it to take a snapshot of the original values; storing first would
					// lose the old value and the update could be missed.
					this.SendPropertyChanging();
					this._Dev_id = value;
					this.SendPropertyChanged("Dev_id");
				}
			}
		}

		/// <summary>
		/// With no Name, the column name is the member name; UpdateCheck.Never keeps this NText
		/// column out of the optimistic-concurrency WHERE clause, because SQL Server cannot compare
		/// ntext values with equality.
		/// </summary>
		[Column(Storage = "_PMComputeParameters", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string PMComputeParameters
		{
			get
			{
				return this._PMComputeParameters;
			}
			set
			{
				// String != compares contents, so assigning an equal string instance raises no
				// events, while going from null to empty counts as a change.
				if (this._PMComputeParameters != value)
				{
					this.SendPropertyChanging();
					this._PMComputeParameters = value;
					this.SendPropertyChanged("PMComputeParameters");
				}
			}
		}

		/// <summary>
		/// NChar(255) is fixed-length, so a shorter name read back can carry trailing spaces, and
		/// assigning the same text without them counts as a change.
		/// </summary>
		[Column(Name = "dev_name", Storage = "_Dev_name", DbType = "NChar(255)")]
		public string Dev_name
		{
			get
			{
				return this._Dev_name;
			}
			set
			{
				if (this._Dev_name != value)
				{
					this.SendPropertyChanging();
					this._Dev_name = value;
					this.SendPropertyChanged("Dev_name");
				}
			}
		}
		#region INotifyPropertyChanging接口扩展
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			// Nothing is raised when no handler is subscribed, as for an entity not attached to a
			// context.
			if (PropertyChanging != null)
			{
				// Passes shared args with an empty property name, which tells listeners that
				// something on this object is about to change without saying what.
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		#region INotifyPropertyChanging接口扩展
		/// <summary>
		/// One static instance serves every Dev_info object, because its empty property name never
		/// varies.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion
	}

	/// <summary>
	/// One raw acquisition per row, keyed by its acquisition time alone: a second row with the same
	/// DateTime cannot be inserted, and the submit fails.
	/// </summary>
	[Table(Name = "flux_raw_data")]
	public class Flux_raw_data : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _AcquiredAt;
		private Binary _A;
		private Binary _B;
		private Binary _WindData;
		private float _Heading;
		private float _Pitch;
		/// <summary>
		/// Nullable fields map to nullable Float columns, so a missing latitude, longitude,
		/// altitude, rain rate or dew point is stored as NULL rather than zero.
		/// </summary>
		private System.Nullable<float> _Latitude;
		private System.Nullable<float> _Longitude;
		private System.Nullable<float> _Altitude;
		private float _Energy;
		private float _Temperature;
		private float _Humidity;
		private float _LaserTemperature;
		private float _InnerTemperature;
		private float _InnerHumidity;
		private float _AtomPressure;
		private int _CumulativeFrequency;
		private System.Nullable<float> _RainRate;
		private System.Nullable<float> _DewPoint;
		private float _AerosolResolution;
		private float _SideDirection;

		public Flux_raw_data()
		{
		}

		/// <summary>
		/// SQL Server datetime rounds to .000, .003 or .007 seconds, so two acquisition times a few
		/// milliseconds apart can land on the same key; for example .002 and .004 both store as
		/// .003.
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
				if (this._AcquiredAt != value)
				{
					this.SendPropertyChanging();
					this._AcquiredAt = value;
					this.SendPropertyChanged("AcquiredAt");
				}
			}
		}

		/// <summary>
		/// The column is named A; NOT NULL together with CanBeNull false means the row cannot be
		/// saved while this is null, and UpdateCheck.Never leaves the image out of concurrency
		/// checks.
		/// </summary>
		[Column(Storage = "_A", DbType = "Image NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public Binary A
		{
			get
			{
				return this._A;
			}
			set
			{
				// Binary compares by content, so a new Binary that holds the same bytes raises no
				// events.
				if (this._A != value)
				{
					this.SendPropertyChanging();
					this._A = value;
					this.SendPropertyChanged("A");
				}
			}
		}

		[Column(Storage = "_B", DbType = "Image NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public Binary B
		{
			get
			{
				return this._B;
			}
			set
			{
				if (this._B != value)
				{
					this.SendPropertyChanging();
					this._B = value;
					this.SendPropertyChanged("B");
				}
			}
		}

		/// <summary>
		/// Same rules as A and B, stored in the column windData.
		/// </summary>
		[Column(Name = "windData", Storage = "_WindData", DbType = "Image NOT NULL", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public Binary WindData
		{
			get
			{
				return this._WindData;
			}
			set
			{
				if (this._WindData != value)
				{
					this.SendPropertyChanging();
					this._WindData = value;
					this.SendPropertyChanged("WindData");
				}
			}
		}

		/// <summary>
		/// Columns without an UpdateCheck setting, like this one, are compared on update, so a
		/// submit raises a change conflict if the stored value changed since the row was read.
		/// </summary>
		[Column(Name = "heading", Storage = "_Heading", DbType = "Float NOT NULL")]
		public float Heading
		{
			get
			{
				return this._Heading;
			}
			set
			{
				if (this._Heading != value)
				{
					this.SendPropertyChanging();
					this._Heading = value;
					this.SendPropertyChanged("Heading");
				}
			}
		}

		[Column(Name = "pitch", Storage = "_Pitch", DbType = "Float NOT NULL")]
		public float Pitch
		{
			get
			{
				return this._Pitch;
			}
			set
			{
				if (this._Pitch != value)
				{
					this.SendPropertyChanging();
					this._Pitch = value;
					this.SendPropertyChanged("Pitch");
				}
			}
		}

		[Column(Name = "latitude", Storage = "_Latitude", DbType = "Float")]
		public System.Nullable<float> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				// For nullable floats, null equals null and differs from any number; assigning NaN
				// always counts as a change, because NaN never equals itself.
				if (this._Latitude != value)
				{
					this.SendPropertyChanging();
					this._Latitude = value;
					this.SendPropertyChanged("Latitude");
				}
			}
		}

		[Column(Name = "longitude", Storage = "_Longitude", DbType = "Float")]
		public System.Nullable<float> Longitude
		{
			get
			{
				return this._Longitude;
			}
			set
			{
				if (this._Longitude != value)
				{
					this.SendPropertyChanging();
					this._Longitude = value;
					this.SendPropertyChanged("Longitude");
				}
			}
		}

		[Column(Name = "altitude", Storage = "_Altitude", DbType = "Float")]
		public System.Nullable<float> Altitude
		{
			get
			{
				return this._Altitude;
			}
			set
			{
				if (this._Altitude != value)
				{
					this.SendPropertyChanging();
					this._Altitude = value;
					this.SendPropertyChanged("Altitude");
				}
			}
		}

		/// <summary>
		/// A non-nullable reading that is never set is inserted as 0, the float default, not as
		/// NULL.
		/// </summary>
		[Column(Name = "energy", Storage = "_Energy", DbType = "Float NOT NULL")]
		public float Energy
		{
			get
			{
				return this._Energy;
			}
			set
			{
				if (this._Energy != value)
				{
					this.SendPropertyChanging();
					this._Energy = value;
					this.SendPropertyChanged("Energy");
				}
			}
		}

		[Column(Name = "temperature", Storage = "_Temperature", DbType = "Float NOT NULL")]
		public float Temperature
		{
			get
			{
				return this._Temperature;
			}
			set
			{
				if (this._Temperature != value)
				{
					this.SendPropertyChanging();
					this._Temperature = value;
					this.SendPropertyChanged("Temperature");
				}
			}
		}

		[Column(Name = "humidity", Storage = "_Humidity", DbType = "Float NOT NULL")]
		public float Humidity
		{
			get
			{
				return this._Humidity;
			}
			set
			{
				if (this._Humidity != value)
				{
					this.SendPropertyChanging();
					this._Humidity = value;
					this.SendPropertyChanged("Humidity");
				}
			}
		}

		[Column(Name = "laserTemperature", Storage = "_LaserTemperature", DbType = "Float NOT NULL")]
		public float LaserTemperature
		{
			get
			{
				return this._LaserTemperature;
			}
			set
			{
				if (this._LaserTemperature != value)
				{
					this.SendPropertyChanging();
					this._LaserTemperature = value;
					this.SendPropertyChanged("LaserTemperature");
				}
			}
		}

		[Column(Name = "innerTemperature", Storage = "_InnerTemperature", DbType = "Float NOT NULL")]
		public float InnerTemperature
		{
			get
			{
				return this._InnerTemperature;
			}
			set
			{
				if (this._InnerTemperature != value)
				{
					this.SendPropertyChanging();
					this._InnerTemperature = value;
					this.SendPropertyChanged("InnerTemperature");
				}
			}
		}

		[Column(Name = "innerHumidity", Storage = "_InnerHumidity", DbType = "Float NOT NULL")]
		public float InnerHumidity
		{
			get
			{
				return this._InnerHumidity;
			}
			set
			{
				if (this._InnerHumidity != value)
				{
					this.SendPropertyChanging();
					this._InnerHumidity = value;
					this.SendPropertyChanged("InnerHumidity");
				}
			}
		}

		[Column(Name = "atomPressure", Storage = "_AtomPressure", DbType = "Float NOT NULL")]
		public float AtomPressure
		{
			get
			{
				return this._AtomPressure;
			}
			set
			{
				if (this._AtomPressure != value)
				{
					this.SendPropertyChanging();
					this._AtomPressure = value;
					this.SendPropertyChanged("AtomPressure");
				}
			}
		}

		[Column(Name = "cumulativeFrequency", Storage = "_CumulativeFrequency", DbType = "Int NOT NULL")]
		public int CumulativeFrequency
		{
			get
			{
				return this._CumulativeFrequency;
			}
			set
			{
				if (this._CumulativeFrequency != value)
				{
					this.SendPropertyChanging();
					this._CumulativeFrequency = value;
					this.SendPropertyChanged("CumulativeFrequency");
				}
			}
		}

		[Column(Name = "rainRate", Storage = "_RainRate", DbType = "Float")]
		public System.Nullable<float> RainRate
		{
			get
			{
				return this._RainRate;
			}
			set
			{
				if (this._RainRate != value)
				{
					this.SendPropertyChanging();
					this._RainRate = value;
					this.SendPropertyChanged("RainRate");
				}
			}
		}

		[Column(Name = "dewPoint", Storage = "_DewPoint", DbType = "Float")]
		public System.Nullable<float> DewPoint
		{
			get
			{
				return this._DewPoint;
			}
			set
			{
				if (this._DewPoint != value)
				{
					this.SendPropertyChanging();
					this._DewPoint = value;
					this.SendPropertyChanged("DewPoint");
				}
			}
		}

		[Column(Name = "aerosolResolution", Storage = "_AerosolResolution", DbType = "Float NOT NULL")]
		public float AerosolResolution
		{
			get
			{
				return this._AerosolResolution;
			}
			set
			{
				if (this._AerosolResolution != value)
				{
					this.SendPropertyChanging();
					this._AerosolResolution = value;
					this.SendPropertyChanged("AerosolResolution");
				}
			}
		}

		[Column(Name = "sideDirection", Storage = "_SideDirection", DbType = "Float NOT NULL")]
		public float SideDirection
		{
			get
			{
				return this._SideDirection;
			}
			set
			{
				if (this._SideDirection != value)
				{
					this.SendPropertyChanging();
					this._SideDirection = value;
					this.SendPropertyChanged("SideDirection");
				}
			}
		}

		#region INotifyPropertyChanging接口扩展
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		#region INotifyPropertyChanging接口扩展
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion
	}
	#endregion
}
