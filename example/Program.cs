/*
 * Seeds and dumps a SQLite file in a fixed order on one open connection. The schema check comes
 * first. Each of the three contexts submits its inserts before the next context is created, and
 * all reads follow the last write. A single timestamp ties together the six new rows of a run. A
 * rerun on the same file adds another such set beside the earlier ones.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Flux.Data.Example
{
    /// <summary>
    /// Opens the SQLite file named by its argument (SQLite stands in for SQL Server here), creates
    /// the tables from schema.sql when the file has none, adds one row stamped now to each of the
    /// six tables through FluxFileDB, PMFluxResult and FluxResult, and prints every row they hold.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Anything but exactly one argument prints the usage line to standard error and exits
            // with code 2; a successful run reaches the return 0 at the end.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono FluxExample.exe <SQLite database file>");
                return 2;
            }
            // This one connection serves the schema check, all three contexts and every read, and
            // the using block disposes it after the last print.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + args[0]))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Tables of any name are counted, so schema.sql runs only on a file with no
                    // tables at all; a file from an earlier run skips it and just gets more rows.
                    // Convert.ToInt64 takes whatever boxed integer type the provider returns for
                    // the count.
                    command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'";
                    if (Convert.ToInt64(command.ExecuteScalar()) == 0)
                    {
                        // The script is read from the program's own directory, not the working
                        // directory, and the whole of it is run as a single command.
                        command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
                        command.ExecuteNonQuery();
                    }
                }

                // One local timestamp is used for all six rows. The tests show tbl_pm_result
                // refusing a repeated AcquiredAt and DataType pair, so each run's result rows rely
                // on this value being new.
                DateTime now = DateTime.Now;
                // byte[] converts implicitly to Binary; this same value fills every binary column
                // below except the processed result's Data.
                Binary blob = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

                FluxFileDB files = new FluxFileDB(connection);
                files.Dev_info.InsertOnSubmit(new Dev_info { Dev_id = Guid.NewGuid(), Dev_name = "lidar " + now.ToString("HH:mm:ss"), PMComputeParameters = "<parameters/>" });
                files.Flux_raw_data.InsertOnSubmit(new Flux_raw_data
                {
                    AcquiredAt = now, A = blob, B = blob, WindData = blob, Heading = 90f, Pitch = 5f,
                    Latitude = 39.9f, Longitude = 116.4f, Altitude = 50f, Energy = 1.2f, Temperature = 20f,
                    Humidity = 45f, AtomPressure = 1013f, CumulativeFrequency = 2500, AerosolResolution = 15f
                });
                // Nothing is written until SubmitChanges sends this context's two pending inserts.
                files.SubmitChanges();

                PMFluxResult results = new PMFluxResult(connection);
                results.Tbl_flux_result.InsertOnSubmit(new Tbl_flux_result { AcquiredAt = now, DataType = 1, FluxValue = blob, Direction = blob, Resolution = 15f, Longitude = 116.4f, Latitude = 39.9f, Altitude = 50f });
                results.Tbl_pm_result.InsertOnSubmit(new Tbl_pm_result { AcquiredAt = now, DataType = 1, Data = blob, Resolution = 15f });
                results.Tbl_flux_inout_result.InsertOnSubmit(new Tbl_flux_inout_result { AcquiredAt = now, DataType = 1, Data = blob, Resolution = 15f });
                results.SubmitChanges();

                FluxResult processed = new FluxResult(connection);
                // ToBinary packs eight bytes per entry, as the helper tests check, so these three
                // entries give Data 24 bytes.
                FluxDirectionData[] directions =
                {
                    new FluxDirectionData { Value = 1.5f, Direction = 90f },
                    new FluxDirectionData { Value = 2.5f, Direction = 180f },
                    new FluxDirectionData { Value = 0.5f, Direction = 270f }
                };
                processed.Flux_processed_result.InsertOnSubmit(new Flux_processed_result { AcquiredAt = now, DataType = 1, Data = directions.ToBinary(), Resolution = 15f });
                processed.SubmitChanges();

                Console.WriteLine("dev_info:");
                // Reads reuse the inserting contexts, and each OrderBy is translated into the
                // query itself. TrimEnd drops any trailing white space from the stored name before
                // printing.
                foreach (Dev_info row in files.Dev_info.OrderBy(r => r.Dev_name))
                    Console.WriteLine("  {0} {1} {2}", row.Dev_id, row.Dev_name.TrimEnd(), row.PMComputeParameters);
                Console.WriteLine("flux_raw_data:");
                foreach (Flux_raw_data row in files.Flux_raw_data.OrderBy(r => r.AcquiredAt))
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss.fff} A {1} B {2} wind {3} bytes, heading {4}, position {5}/{6}/{7}, energy {8}, frequency {9}",
                        row.AcquiredAt, row.A.Length, row.B.Length, row.WindData.Length, row.Heading, row.Longitude, row.Latitude, row.Altitude, row.Energy, row.CumulativeFrequency);
                Console.WriteLine("tbl_flux_result:");
                foreach (Tbl_flux_result row in results.Tbl_flux_result.OrderBy(r => r.AcquiredAt))
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss.fff} type {1}: value {2} direction {3} bytes, resolution {4}", row.AcquiredAt, row.DataType, row.FluxValue.Length, row.Direction.Length, row.Resolution);
                Console.WriteLine("tbl_pm_result:");
                foreach (Tbl_pm_result row in results.Tbl_pm_result.OrderBy(r => r.AcquiredAt))
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss.fff} type {1}: {2} bytes, resolution {3}", row.AcquiredAt, row.DataType, row.Data.Length, row.Resolution);
                Console.WriteLine("tbl_flux_inout_result:");
                foreach (Tbl_flux_inout_result row in results.Tbl_flux_inout_result.OrderBy(r => r.AcquiredAt))
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss.fff} type {1}: {2} bytes, resolution {3}", row.AcquiredAt, row.DataType, row.Data.Length, row.Resolution);
                Console.WriteLine("flux_processed_result:");
                foreach (Flux_processed_result row in processed.Flux_processed_result.OrderBy(r => r.AcquiredAt))
                    Console.WriteLine("  {0:yyyy-MM-dd HH:mm:ss.fff} type {1}: {2}", row.AcquiredAt, row.DataType,
                        string.Join(", ", row.Data.ToFluxDirectionData().Select(d => d.Value + " at " + d.Direction)));
            }
            return 0;
        }
    }
}
