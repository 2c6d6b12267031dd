-- Sample rows for the Statistical Overview example: two passed units of maker 02 ("Dordatro") made
-- in week 07 of 2010, two meters each, calibrated and pulse-tested.
INSERT INTO CalibrationParameters (UnitSerialNumber, LastUpdated, Passed) VALUES
  ('0207100011', '2010-02-17 10:00:00', 1), ('0207100012', '2010-02-17 11:00:00', 1);
INSERT INTO CalibrationResults (UnitSerialNumber, MeterNumber, LastUpdated, CFDEN, W_Scale) VALUES
  ('0207100011', 0, '2010-02-17 10:00:00', 100, 1.5), ('0207100011', 1, '2010-02-17 10:00:00', 102, 2.0),
  ('0207100012', 0, '2010-02-17 11:00:00', 104, 2.5), ('0207100012', 1, '2010-02-17 11:00:00', 106, 3.0);
INSERT INTO PulseTestParameters (UnitSerialNumber, LastUpdated, Passed) VALUES
  ('0207100011', '2010-02-17 10:30:00', 1), ('0207100012', '2010-02-17 11:30:00', 1);
INSERT INTO PulseTestResults (UnitSerialNumber, MeterNumber, LastUpdated, MeterConstant, PowerFactor, PercentageError) VALUES
  ('0207100011', 0, '2010-02-17 10:30:00', 1, 1, 0.25), ('0207100011', 1, '2010-02-17 10:30:00', 1, 1, -0.5),
  ('0207100012', 0, '2010-02-17 11:30:00', 1, 1, 0.75), ('0207100012', 1, '2010-02-17 11:30:00', 1, 1, 0.5);
