/*
 * Maps three result tables to entity classes through LINQ to SQL attributes and exposes them on a
 * DataContext. One row type has separate flux value and direction blobs, and the other two each
 * have a single data blob. All three share the same key, acquisition time paired with an integer
 * data type, plus a float resolution and an optional location. Setters raise PropertyChanging
 * before each real change and PropertyChanged after it, and the context's change tracker relies on
 * this. Rows reach the database only when SubmitChanges is called.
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
	/// A separate context from the raw-data one; it opens its own connection and tracks its own
	/// entities.
	/// </summary>
	public class PMFluxResult : DataContext
	{
		/// <summary>
		/// Static attribute mapping shared by the single-argument constructors of this context.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

        public PMFluxResult(string connection) :
			base(connection, mappingSource)
		{
		}
        /// <summary>
        /// Uses a connection the caller already created; if that connection is closed, the context
        /// opens it when needed.
        /// </summary>
        public PMFluxResult(IDbConnection connection) :
			base(connection, mappingSource)
		{
		}
        public PMFluxResult(string connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}
        /// <summary>
        /// The caller's mappingSource overrides the static attribute mapping for this instance.
        /// </summary>
        public PMFluxResult(IDbConnection connection, MappingSource mappingSource) :
			base(connection, mappingSource)
		{
		}
		/// <summary>
		/// Each Table property returns the context's table for one entity type; queries on it run
		/// only when enumerated, and InsertOnSubmit or DeleteOnSubmit take effect at the next
		/// SubmitChanges.
		/// </summary>
		public Table<Tbl_flux_result> Tbl_flux_result
		{
			get
			{
				return this.GetTable<Tbl_flux_result>();
			}
		}
		public Table<Tbl_pm_result> Tbl_pm_result
		{
			get
			{
				return this.GetTable<Tbl_pm_result>();
			}
		}
		public Table<Tbl_flux_inout_result> Tbl_flux_inout_result
		{
			get
			{
				return this.GetTable<Tbl_flux_inout_result>();
			}
		}
	}
	#region 表映射
	/// <summary>
	/// Flux result with separate FluxValue and Direction blobs; the key is acquiredAt plus
	/// dataType, so one time can hold several rows that differ only in data type.
	/// </summary>
	[Table(Name = "tbl_flux_result")]
	public class Tbl_flux_result : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _AcquiredAt;
		private int _DataType;
		private Binary _FluxValue;
		private Binary _Direction;
		private float _Resolution;
		private System.Nullable<float> _Longitude;
		private System.Nullable<float> _Latitude;
		private System.Nullable<float> _Altitude;

		public Tbl_flux_result()
		{
		}

		/// <summary>
		/// First half of the composite key, which identifies a row by both key columns: rows at
		/// 12:00:00 with DataType 1 and DataType 2 can coexist, while a second row with that time
		/// and DataType 1 is a duplicate key.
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
		/// Second key column; like AcquiredAt, it cannot be changed on an entity the context
		/// already tracks.
		/// </summary>
		[Column(Name = "dataType", Storage = "_DataType", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int DataType
		{
			get
			{
				return this._DataType;
			}
			set
			{
				// Integer comparison; setting the same value again raises no events, so the row is
				// not marked changed.
				if (this._DataType != value)
				{
					this.SendPropertyChanging();
					this._DataType = value;
					this.SendPropertyChanged("DataType");
				}
			}
		}

		/// <summary>
		/// Image without NOT NULL, so unlike the raw-data blobs this may be null on insert; Binary
		/// compares by content, so reassigning identical bytes is not a change, and
		/// UpdateCheck.Never keeps the column out of the update WHERE clause.
		/// </summary>
		[Column(Name = "fluxValue", Storage = "_FluxValue", DbType = "Image", UpdateCheck = UpdateCheck.Never)]
		public Binary FluxValue
		{
			get
			{
				return this._FluxValue;
			}
			set
			{
				if (this._FluxValue != value)
				{
					// The tracker takes its snapshot of original values on this event, so the
					// event must come before the field is overwritten.
					this.SendPropertyChanging();
					this._FluxValue = value;
					this.SendPropertyChanged("FluxValue");
				}
			}
		}

		/// <summary>
		/// Stored separately from FluxValue, and follows the same rules for a nullable, unchecked
		/// image.
		/// </summary>
		[Column(Name = "direction", Storage = "_Direction", DbType = "Image", UpdateCheck = UpdateCheck.Never)]
		public Binary Direction
		{
			get
			{
				return this._Direction;
			}
			set
			{
				if (this._Direction != value)
				{
					this.SendPropertyChanging();
					this._Direction = value;
					this.SendPropertyChanged("Direction");
				}
			}
		}

		/// <summary>
		/// Non-nullable Float with the default update check: a submit fails with a change conflict
		/// if the stored resolution differs from the value that was read, and an unset value
		/// inserts as 0.
		/// </summary>
		[Column(Name = "resolution", Storage = "_Resolution", DbType = "Float NOT NULL")]
		public float Resolution
		{
			get
			{
				return this._Resolution;
			}
			set
			{
				if (this._Resolution != value)
				{
					this.SendPropertyChanging();
					this._Resolution = value;
					this.SendPropertyChanged("Resolution");
				}
			}
		}

		/// <summary>
		/// Location columns are nullable; null compares equal to null, so clearing a coordinate
		/// that is already empty raises no events.
		/// </summary>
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

		[Column(Name = "latitude", Storage = "_Latitude", DbType = "Float")]
		public System.Nullable<float> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				if (this._Latitude != value)
				{
					this.SendPropertyChanging();
					this._Latitude = value;
					this.SendPropertyChanged("Latitude");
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
		#region INotifyPropertyChanging接口扩展
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if (PropertyChanging != null)
			{
				// Shared args with an empty property name say only that something on this object
				// will change.
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				// The name string must match the property exactly for listeners that look the
				// property up by name.
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		#region INotifyPropertyChanging接口扩展
		/// <summary>
		/// One instance per entity class, reused for every change because its content never varies.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion
	}

	/// <summary>
	/// Same key, resolution and location layout as Tbl_flux_result, but with one Data blob instead
	/// of value and direction.
	/// </summary>
	[Table(Name = "tbl_pm_result")]
	public class Tbl_pm_result : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _AcquiredAt;
		private int _DataType;
		private Binary _Data;
		private float _Resolution;
		private System.Nullable<float> _Longitude;
		private System.Nullable<float> _Latitude;
		private System.Nullable<float> _Altitude;

		public Tbl_pm_result()
		{
		}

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
		/// As in the other result tables, data type is part of the key, so each data type at a
		/// given time is its own row.
		/// </summary>
		[Column(Name = "dataType", Storage = "_DataType", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int DataType
		{
			get
			{
				return this._DataType;
			}
			set
			{
				if (this._DataType != value)
				{
					this.SendPropertyChanging();
					this._DataType = value;
					this.SendPropertyChanged("DataType");
				}
			}
		}

		/// <summary>
		/// Column named data; a nullable Image, compared by content and left out of concurrency
		/// checks.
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
				if (this._Data != value)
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
				if (this._Resolution != value)
				{
					this.SendPropertyChanging();
					this._Resolution = value;
					this.SendPropertyChanged("Resolution");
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

		[Column(Name = "latitude", Storage = "_Latitude", DbType = "Float")]
		public System.Nullable<float> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				if (this._Latitude != value)
				{
					this.SendPropertyChanging();
					this._Latitude = value;
					this.SendPropertyChanged("Latitude");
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

	/// <summary>
	/// Same shape as Tbl_pm_result, but in its own table; no association is declared among the
	/// three result tables, so any matching of rows by key must be done in the query.
	/// </summary>
	[Table(Name = "tbl_flux_inout_result")]
	public class Tbl_flux_inout_result : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private DateTime _AcquiredAt;
		private int _DataType;
		private Binary _Data;
		private float _Resolution;
		private System.Nullable<float> _Longitude;
		private System.Nullable<float> _Latitude;
		private System.Nullable<float> _Altitude;

		public Tbl_flux_inout_result()
		{
		}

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
		/// Second key column, paired with AcquiredAt.
		/// </summary>
		[Column(Name = "dataType", Storage = "_DataType", DbType = "Int NOT NULL", IsPrimaryKey = true)]
		public int DataType
		{
			get
			{
				return this._DataType;
			}
			set
			{
				if (this._DataType != value)
				{
					this.SendPropertyChanging();
					this._DataType = value;
					this.SendPropertyChanged("DataType");
				}
			}
		}

		/// <summary>
		/// Optional blob; inserting with this null stores NULL.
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
				if (this._Data != value)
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
				if (this._Resolution != value)
				{
					this.SendPropertyChanging();
					this._Resolution = value;
					this.SendPropertyChanged("Resolution");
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

		[Column(Name = "latitude", Storage = "_Latitude", DbType = "Float")]
		public System.Nullable<float> Latitude
		{
			get
			{
				return this._Latitude;
			}
			set
			{
				if (this._Latitude != value)
				{
					this.SendPropertyChanging();
					this._Latitude = value;
					this.SendPropertyChanged("Latitude");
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
		#region INotifyPropertyChanging接口扩展
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised only when a handler is subscribed; an entity not attached to a context raises
		/// nothing.
		/// </summary>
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
		/// <summary>
		/// Empty-name args shared by every Tbl_flux_inout_result instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		#endregion
	}
	#endregion
}
