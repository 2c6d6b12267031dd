-- The PowerHawk6320 database that DBConnection (001 and 006) reaches through ODBC: the unit and its
-- assemblies, the customer tables and the calibration and pulse-test results, with the seed rows
-- (customer 4) and the STDEV aggregate of the Statistical Overview. Loaded by db-setup.sh (MariaDB).
CREATE DATABASE powerhawk6320;
USE powerhawk6320;

-- Reference tables (006 CustomerLibrary)
CREATE TABLE Country (
  CountryId INT NOT NULL PRIMARY KEY,
  CountryName VARCHAR(255)
);

CREATE TABLE Province (
  ProvinceId INT NOT NULL PRIMARY KEY,
  ProvinceName VARCHAR(255),
  CountryId INT
);

CREATE TABLE City (
  CityId INT NOT NULL PRIMARY KEY,
  CityName VARCHAR(255),
  CityTimezone INT,
  ProvinceId INT
);

CREATE TABLE Customer (
  CustomerId INT NOT NULL PRIMARY KEY,
  CompanyName VARCHAR(255), FirstName VARCHAR(255), LastName VARCHAR(255), Title VARCHAR(255),
  Address VARCHAR(255),
  CityId INT NOT NULL, ProvinceId INT NOT NULL, CountryId INT NOT NULL,
  PostalCode VARCHAR(255), PhoneNumber VARCHAR(255), PhoneExt VARCHAR(255), EmailAddress VARCHAR(255)
);

-- The unit and its assemblies: saved by insert, then by update when the insert fails on the key.
CREATE TABLE Unit (
  UnitSerialNumber VARCHAR(50) NOT NULL PRIMARY KEY,
  MAC_Address VARCHAR(255), PartNumber VARCHAR(255), ModelNumber VARCHAR(255), RevisionNumber VARCHAR(255),
  CustomerId INT,
  FirmwareVersion VARCHAR(255), ModelId VARCHAR(255),
  BuildNumber INT
);

CREATE TABLE MechanicalAssembly (
  UnitSerialNumber VARCHAR(50) NOT NULL PRIMARY KEY,
  PartNumber VARCHAR(255), RevisionNumber VARCHAR(255), SerialNumber VARCHAR(255)
);

CREATE TABLE MainAssembly (
  UnitSerialNumber VARCHAR(50) NOT NULL PRIMARY KEY,
  PartNumber VARCHAR(255), RevisionNumber VARCHAR(255), SerialNumber VARCHAR(255)
);

CREATE TABLE DaughterAssembly (
  UnitSerialNumber VARCHAR(50) NOT NULL PRIMARY KEY,
  PartNumber VARCHAR(255), RevisionNumber VARCHAR(255), SerialNumber VARCHAR(255)
);

-- Calibration and pulse-test runs: one parameters row per run, one results row per meter.
CREATE TABLE CalibrationParameters (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UnitSerialNumber VARCHAR(50) NOT NULL,
  LastUpdated DATETIME NOT NULL,
  Passed INT,
  Voltage FLOAT, Current FLOAT, Current_2 FLOAT,
  ADE7754_MeterConstant INT, ADE7754_LineCycles INT, ADE7754_LineCycles_2 INT,
  INDEX (UnitSerialNumber, LastUpdated)
);

CREATE TABLE CalibrationResults (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UnitSerialNumber VARCHAR(50) NOT NULL,
  MeterNumber INT NOT NULL,
  LastUpdated DATETIME NOT NULL,
  CFDEN INT, W_Scale FLOAT,
  AWG_0 INT, AWG_1 INT, AWG_2 INT, BWG_0 INT, BWG_1 INT, BWG_2 INT, CWG_0 INT, CWG_1 INT, CWG_2 INT,
  AAPOS_0 INT, AAPOS_1 INT, AAPOS_2 INT, BAPOS_0 INT, BAPOS_1 INT, BAPOS_2 INT, CAPOS_0 INT, CAPOS_1 INT, CAPOS_2 INT,
  APHCAL_0 INT, APHCAL_1 INT, APHCAL_2 INT, BPHCAL_0 INT, BPHCAL_1 INT, BPHCAL_2 INT, CPHCAL_0 INT, CPHCAL_1 INT, CPHCAL_2 INT,
  AVrmsOS_0 INT, AVrmsOS_1 INT, AVrmsOS_2 INT, BVrmsOS_0 INT, BVrmsOS_1 INT, BVrmsOS_2 INT, CVrmsOS_0 INT, CVrmsOS_1 INT, CVrmsOS_2 INT,
  AIrmsOS INT, BIrmsOS INT, CIrmsOS INT,
  AVrmsScale_0 FLOAT, AVrmsScale_1 FLOAT, AVrmsScale_2 FLOAT, BVrmsScale_0 FLOAT, BVrmsScale_1 FLOAT, BVrmsScale_2 FLOAT,
  CVrmsScale_0 FLOAT, CVrmsScale_1 FLOAT, CVrmsScale_2 FLOAT,
  AIrmsScale FLOAT, BIrmsScale FLOAT, CIrmsScale FLOAT,
  AVAG_0 INT, AVAG_1 INT, AVAG_2 INT, BVAG_0 INT, BVAG_1 INT, BVAG_2 INT, CVAG_0 INT, CVAG_1 INT, CVAG_2 INT,
  VA_Scale FLOAT,
  SAGCYC INT, SAGLVL INT, VPEAK INT,
  INDEX (UnitSerialNumber, LastUpdated, MeterNumber)
);

CREATE TABLE RmsAndApparentPowerCalibrationResults (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UnitSerialNumber VARCHAR(50) NOT NULL,
  MeterNumber INT NOT NULL,
  LastUpdated DATETIME NOT NULL,
  AVrmsOS_0 INT, AVrmsOS_1 INT, AVrmsOS_2 INT, BVrmsOS_0 INT, BVrmsOS_1 INT, BVrmsOS_2 INT, CVrmsOS_0 INT, CVrmsOS_1 INT, CVrmsOS_2 INT,
  AIrmsOS INT, BIrmsOS INT, CIrmsOS INT,
  AVrmsScale_0 FLOAT, AVrmsScale_1 FLOAT, AVrmsScale_2 FLOAT, BVrmsScale_0 FLOAT, BVrmsScale_1 FLOAT, BVrmsScale_2 FLOAT,
  CVrmsScale_0 FLOAT, CVrmsScale_1 FLOAT, CVrmsScale_2 FLOAT,
  AIrmsScale FLOAT, BIrmsScale FLOAT, CIrmsScale FLOAT,
  AVAG_0 INT, AVAG_1 INT, AVAG_2 INT, BVAG_0 INT, BVAG_1 INT, BVAG_2 INT, CVAG_0 INT, CVAG_1 INT, CVAG_2 INT,
  VA_Scale FLOAT
);

CREATE TABLE PulseTestParameters (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UnitSerialNumber VARCHAR(50) NOT NULL,
  LastUpdated DATETIME NOT NULL,
  Passed INT,
  Energy_WarmUpDuration_Count INT, Energy_TestDuration_Wh INT,
  INDEX (UnitSerialNumber, LastUpdated)
);

CREATE TABLE PulseTestResults (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UnitSerialNumber VARCHAR(50) NOT NULL,
  MeterNumber INT NOT NULL,
  LastUpdated DATETIME NOT NULL,
  MeterConstant INT,
  PowerFactor FLOAT,
  PercentageError FLOAT,
  INDEX (UnitSerialNumber, LastUpdated, MeterNumber, PowerFactor)
);

-- Every unit is saved with customer 4.
INSERT INTO Country VALUES (1, 'Canada');
INSERT INTO Province VALUES (1, 'Ontario', 1);
INSERT INTO City VALUES (1, 'Ottawa', -5, 1);
INSERT INTO Customer VALUES (4, 'Dorsaro (house account)', 'Factory', 'User', '', '1 Example Road', 1, 1, 1,
  'K1A0A1', '555-0100', '', 'factory@example.invalid');

-- Access's StDev: the sample standard deviation of the non-NULL values, NULL for fewer than two.
DELIMITER //
CREATE AGGREGATE FUNCTION STDEV(x DOUBLE) RETURNS DOUBLE
BEGIN
  DECLARE n INT DEFAULT 0;
  DECLARE s DOUBLE DEFAULT 0;
  DECLARE ss DOUBLE DEFAULT 0;
  DECLARE CONTINUE HANDLER FOR NOT FOUND
    RETURN IF(n < 2, NULL, SQRT(GREATEST(ss - s * s / n, 0) / (n - 1)));
  LOOP
    FETCH GROUP NEXT ROW;
    IF x IS NOT NULL THEN
      SET n = n + 1, s = s + x, ss = ss + x * x;
    END IF;
  END LOOP;
END //
DELIMITER ;
