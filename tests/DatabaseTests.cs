/*
 * xUnit makes a new instance for each test, so every test gets its own in-memory database. The
 * constructor builds it, and it is gone once Dispose closes the connection. Each test writes
 * through one context and asserts through a fresh one. Two tests also expect a failed
 * SubmitChanges to leave the stored rows exactly as they were.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Flux.Data.Tests
{
    /// <summary>
    /// The three contexts on a fresh in-memory SQLite database, SQLite standing in for SQL Server,
    /// built from the library's schema.sql. Every read goes through a new context, so rows come
    /// from the database and not from a context's cache.
    /// </summary>
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Fixed times three hours apart on one day, so stored values can be compared exactly and a
        /// time range can take one while missing the other.
        /// </summary>
        private static readonly DateTime Morning = new DateTime(2026, 12, 1, 9, 0, 0);
        private static readonly DateTime Noon = new DateTime(2026, 12, 1, 12, 0, 0);

        /// <summary>
        /// The in-memory database lives only as long as this connection, so the connection stays
        /// open from the constructor until Dispose and every context in a test shares it.
        /// </summary>
        private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");

        public DatabaseTests()
        {
            connection.Open();
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        /// <summary>
        /// Builds a raw row with fixed B, WindData, heading and frequency. The single latitude
        /// argument fills latitude, longitude and altitude, so passing null leaves the whole
        /// position null.
        /// </summary>
        private static Flux_raw_data RawData(DateTime acquiredAt, Binary a, float? latitude)
        {
            return new Flux_raw_data
            {
                AcquiredAt = acquiredAt, A = a, B = new byte[] { 9 }, WindData = new byte[] { 8, 7 },
                Heading = 90f, Latitude = latitude, Longitude = latitude, Altitude = latitude, CumulativeFrequency = 2500
            };
        }

        [Fact]
        public void DevicesAreAddedReadByNameAndChanged()
        {
            FluxFileDB db = new FluxFileDB(connection);
            Guid second = Guid.NewGuid();
            db.Dev_info.InsertOnSubmit(new Dev_info { Dev_id = second, Dev_name = "north", PMComputeParameters = "old" });
            db.Dev_info.InsertOnSubmit(new Dev_info { Dev_id = Guid.NewGuid(), Dev_name = "east" });
            db.SubmitChanges();

            FluxFileDB reader = new FluxFileDB(connection);
            Dev_info[] devices = reader.Dev_info.OrderBy(d => d.Dev_name).ToArray();
            // Ordering by name puts east before north, so devices[1] is the row whose Dev_id is
            // second. Names are compared after TrimEnd, so trailing white space in the stored
            // value does not matter.
            Assert.Equal(new[] { "east", "north" }, devices.Select(d => d.Dev_name.TrimEnd()));
            Assert.Equal(second, devices[1].Dev_id);
            // The reader context tracks the rows it loaded, so changing a property and then
            // calling SubmitChanges writes an update.
            devices[1].PMComputeParameters = "new";
            reader.SubmitChanges();

            // ToList runs the query first, and Single then checks in memory that exactly one row
            // matched.
            Dev_info changed = new FluxFileDB(connection).Dev_info.Where(d => d.Dev_id == second).ToList().Single();
            Assert.Equal("new", changed.PMComputeParameters);
        }

        [Fact]
        public void RawAcquisitionsComeBackAsStoredAndByTimeRange()
        {
            FluxFileDB db = new FluxFileDB(connection);
            db.Flux_raw_data.InsertOnSubmit(RawData(Morning, new byte[] { 1, 2, 3 }, 39.5f));
            db.Flux_raw_data.InsertOnSubmit(RawData(Noon, new byte[] { 4 }, null));
            db.SubmitChanges();

            Flux_raw_data[] rows = new FluxFileDB(connection).Flux_raw_data.OrderBy(r => r.AcquiredAt).ToArray();
            Assert.Equal(new byte[] { 1, 2, 3 }, rows[0].A.ToArray());
            Assert.Equal(new byte[] { 8, 7 }, rows[0].WindData.ToArray());
            Assert.Equal(39.5f, rows[0].Latitude);
            Assert.Null(rows[1].Latitude);
            Assert.Null(rows[1].Altitude);

            // The half-open range runs from 11:00 up to but not including 13:00, so it takes the
            // noon row and misses the 9:00 row.
            DateTime from = Noon.AddHours(-1), to = Noon.AddHours(1);
            Flux_raw_data found = new FluxFileDB(connection).Flux_raw_data.Where(r => r.AcquiredAt >= from && r.AcquiredAt < to).ToList().Single();
            Assert.Equal(Noon, found.AcquiredAt);
            Assert.Equal(new byte[] { 4 }, found.A.ToArray());
        }

        [Fact]
        public void FluxParticulateAndInoutResultsAreReadBackByKey()
        {
            PMFluxResult db = new PMFluxResult(connection);
            db.Tbl_flux_result.InsertOnSubmit(new Tbl_flux_result { AcquiredAt = Noon, DataType = 1, FluxValue = new byte[] { 1 }, Direction = new byte[] { 2 }, Resolution = 15f, Longitude = 116.5f });
            // This row has the same AcquiredAt as the row above but DataType 2, and both are
            // accepted. FluxValue is left unset here, and the read below expects it back as null.
            db.Tbl_flux_result.InsertOnSubmit(new Tbl_flux_result { AcquiredAt = Noon, DataType = 2, Resolution = 30f });
            db.Tbl_pm_result.InsertOnSubmit(new Tbl_pm_result { AcquiredAt = Noon, DataType = 1, Data = new byte[] { 3 }, Resolution = 7.5f });
            db.Tbl_flux_inout_result.InsertOnSubmit(new Tbl_flux_inout_result { AcquiredAt = Noon, DataType = 1, Data = new byte[] { 4 }, Resolution = 5f });
            db.SubmitChanges();

            PMFluxResult reader = new PMFluxResult(connection);
            Tbl_flux_result flux = reader.Tbl_flux_result.Where(r => r.AcquiredAt == Noon && r.DataType == 1).ToList().Single();
            Assert.Equal(new byte[] { 1 }, flux.FluxValue.ToArray());
            Assert.Equal(new byte[] { 2 }, flux.Direction.ToArray());
            Assert.Equal(116.5f, flux.Longitude);
            Assert.Null(reader.Tbl_flux_result.Where(r => r.AcquiredAt == Noon && r.DataType == 2).ToList().Single().FluxValue);
            Tbl_pm_result pm = reader.Tbl_pm_result.Where(r => r.AcquiredAt == Noon && r.DataType == 1).ToList().Single();
            Assert.Equal(new byte[] { 3 }, pm.Data.ToArray());
            Assert.Equal(7.5f, pm.Resolution);
            Tbl_flux_inout_result inout = reader.Tbl_flux_inout_result.Where(r => r.AcquiredAt == Noon && r.DataType == 1).ToList().Single();
            Assert.Equal(new byte[] { 4 }, inout.Data.ToArray());
        }

        [Fact]
        public void ProcessedResultsKeepTheirPackedDirectionData()
        {
            FluxDirectionData[] data = { new FluxDirectionData { Value = 1.5f, Direction = 90f }, new FluxDirectionData { Value = 2f, Direction = 270f } };
            FluxResult db = new FluxResult(connection);
            // The two entries pack to 16 bytes; the read below unpacks them and compares values
            // and directions in order.
            db.Flux_processed_result.InsertOnSubmit(new Flux_processed_result { AcquiredAt = Noon, DataType = 3, Data = data.ToBinary(), Resolution = 15f });
            db.SubmitChanges();

            FluxDirectionData[] back = new FluxResult(connection).Flux_processed_result.Where(r => r.DataType == 3).ToList().Single().Data.ToFluxDirectionData();
            Assert.Equal(data.Select(d => d.Value), back.Select(d => d.Value));
            Assert.Equal(data.Select(d => d.Direction), back.Select(d => d.Direction));
        }

        [Fact]
        public void ExistingResultKeyIsRefusedAndTheFirstRowStays()
        {
            PMFluxResult db = new PMFluxResult(connection);
            db.Tbl_pm_result.InsertOnSubmit(new Tbl_pm_result { AcquiredAt = Noon, DataType = 1, Data = new byte[] { 1 }, Resolution = 15f });
            db.SubmitChanges();

            // A fresh context has no tracked rows, so the refusal has to come from the database
            // write itself. ThrowsAny accepts any exception type, since the type the provider
            // throws is not pinned down here.
            PMFluxResult other = new PMFluxResult(connection);
            other.Tbl_pm_result.InsertOnSubmit(new Tbl_pm_result { AcquiredAt = Noon, DataType = 1, Data = new byte[] { 2 }, Resolution = 30f });
            Assert.ThrowsAny<Exception>(() => other.SubmitChanges());

            // The stored row still holds the first Data and Resolution, so the failed insert did
            // not overwrite it.
            Tbl_pm_result kept = new PMFluxResult(connection).Tbl_pm_result.ToList().Single();
            Assert.Equal(new byte[] { 1 }, kept.Data.ToArray());
            Assert.Equal(15f, kept.Resolution);
        }

        [Fact]
        public void RawAcquisitionWithoutAIsRefused()
        {
            FluxFileDB db = new FluxFileDB(connection);
            db.Flux_raw_data.InsertOnSubmit(RawData(Noon, null, null));

            // The expected failure must leave nothing behind, which a fresh context's count of
            // zero confirms.
            Assert.ThrowsAny<Exception>(() => db.SubmitChanges());
            Assert.Equal(0, new FluxFileDB(connection).Flux_raw_data.Count());
        }
    }
}
