-- The six tables of FluxFileDB, PMFluxResult and FluxResult, as the [Table] and [Column]
-- attributes map them. Written in SQL Server's types, which SQLite takes too.

CREATE TABLE dev_info (
    dev_id UniqueIdentifier NOT NULL,
    PMComputeParameters NText,
    dev_name NChar(255),
    PRIMARY KEY (dev_id)
);

CREATE TABLE flux_raw_data (
    acquiredAt DateTime NOT NULL,
    A Image NOT NULL,
    B Image NOT NULL,
    windData Image NOT NULL,
    heading Float NOT NULL,
    pitch Float NOT NULL,
    latitude Float,
    longitude Float,
    altitude Float,
    energy Float NOT NULL,
    temperature Float NOT NULL,
    humidity Float NOT NULL,
    laserTemperature Float NOT NULL,
    innerTemperature Float NOT NULL,
    innerHumidity Float NOT NULL,
    atomPressure Float NOT NULL,
    cumulativeFrequency Int NOT NULL,
    rainRate Float,
    dewPoint Float,
    aerosolResolution Float NOT NULL,
    sideDirection Float NOT NULL,
    PRIMARY KEY (acquiredAt)
);

CREATE TABLE tbl_flux_result (
    acquiredAt DateTime NOT NULL,
    dataType Int NOT NULL,
    fluxValue Image,
    direction Image,
    resolution Float NOT NULL,
    longitude Float,
    latitude Float,
    altitude Float,
    PRIMARY KEY (acquiredAt, dataType)
);

CREATE TABLE tbl_pm_result (
    acquiredAt DateTime NOT NULL,
    dataType Int NOT NULL,
    data Image,
    resolution Float NOT NULL,
    longitude Float,
    latitude Float,
    altitude Float,
    PRIMARY KEY (acquiredAt, dataType)
);

CREATE TABLE tbl_flux_inout_result (
    acquiredAt DateTime NOT NULL,
    dataType Int NOT NULL,
    data Image,
    resolution Float NOT NULL,
    longitude Float,
    latitude Float,
    altitude Float,
    PRIMARY KEY (acquiredAt, dataType)
);

CREATE TABLE flux_processed_result (
    acquiredAt DateTime NOT NULL,
    dataType Int NOT NULL,
    data Image,
    resolution Float NOT NULL,
    longitude Float,
    latitude Float,
    altitude Float,
    PRIMARY KEY (acquiredAt, dataType)
);
