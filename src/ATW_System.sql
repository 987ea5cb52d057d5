-- ATW_System database: schema and seed data. The build runs this script through sqlite3 into
-- ATW_EU.mdb beside the exe (the OLE DB stand-in in stubs/OleDb opens it).
-- Integer columns are declared INT so that they read back as Int32, as Jet's Long Integer does.

-- ---------------------------------------------------------------------------------------------
-- Language
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_Language (Msg_No INT PRIMARY KEY, Message TEXT);
CREATE TABLE M_Language_Map (DispNo INT, Kind INT, GroupNO INT, xIndex INT, Msg_No INT, UnitNo1 INT, UnitNo2 INT);
CREATE TABLE M_Help (DispNo INT, LangKind INT, FileName TEXT);

INSERT INTO M_Language VALUES
(1, 'Solution'), (2, 'System type'), (3, 'System Layout'), (4, 'Power supply'), (5, 'Design condition'),
(6, 'Required capacity'), (7, 'Heating'), (8, 'Cooling'), (9, 'Leaving water temperature range'),
(10, 'Min.'), (11, 'Select solution'), (12, 'Seasonal COP'), (13, 'Total thermal energy'),
(14, 'The backup heater has worked'), (15, 'Design point capacity'), (16, 'Balance point'),
(17, 'Seasonal EER'), (18, 'Tank volume'), (19, 'Tank type'), (20, 'Application'),
(21, 'Heating only'), (22, 'Heat pump'), (23, 'Yes'), (24, 'No'), (25, 'Domestic hot water'),
(26, 'Emitter system'), (27, 'Capacity'), (28, 'OK'), (29, 'Calculate'), (30, 'Results'),
(31, 'Outdoor unit'), (32, 'Hydraulic unit'), (33, 'Heating %HP'), (34, 'Heating %BHU'),
(35, 'Heating energy'), (36, 'Heating cost'), (37, 'Heating design capacity'), (38, 'SCOP'),
(39, 'Cooling %HP'), (40, 'Cooling energy'), (41, 'Cooling cost'), (42, 'Cooling design capacity'),
(43, 'Seasonal EER'), (45, 'leaving water temperature'),
(47, 'Max.'), (48, 'Conditioned surface'), (49, 'Cancel'), (50, 'Sort order'), (51, 'Preferences'),
(52, 'Specific heat load'), (53, 'the specific heat load'),
(112, 'The low water temperature must not be above the high one.'),
(127, 'Outdoor temperature'), (145, 'Heating load'), (146, 'Heat pump capacity'),
(147, 'Backup heater capacity'), (148, 'System capacity'), (149, 'the conditioned surface'),
(152, 'the required capacity'), (153, 'the leaving water temperature'), (189, 'Max.'),
(255, 'None'), (270, '(Select)'),
(329, 'This combination does not meet the requirements and cannot be selected.'),
(403, 'The update files could not be downloaded.'), (464, 'District'), (720, 'All'),
(791, 'The update server is under maintenance.'), (796, 'The update lists could not be compared.'),
(792, 'Update the program now? The program closes and the updater starts.'),
(793, 'Download and install the latest databases now?'),
(801, 'The update server could not be reached.'),
(900, 'Please enter {0}.'), (901, '{0} was not found.'), (902, 'Enter a value from {0} to {1}.'),
(1001, 'Germany'), (1011, 'Berlin'), (1021, 'Split'), (1022, 'Monobloc'),
(1031, 'Standard'), (1032, 'High temperature'), (1041, 'Standard tank'), (1042, 'Solar tank'),
(1051, 'Underfloor heating'), (1052, 'Fan coil'), (1053, 'Radiator'),
(1061, 'Outdoor unit'), (1062, 'Hydraulic unit'), (1063, 'Hot water tank'), (1064, 'Controller'),
(1065, 'Option'), (1067, 'Accessory'), (1068, 'Flexible hose'), (1069, 'Filter'),
(1071, 'Wired remote controller'), (1072, 'Room thermostat'), (1073, 'Tank sensor kit'),
(1074, 'Boiler connection kit'), (1075, 'Display with backlight'), (1076, 'Wireless, battery powered'),
(1077, 'Sensor cable 10 m'),
(1081, 'Europe'), (1082, 'United Kingdom'),
(1091, 'Simple remote controller'), (1092, 'Advanced remote controller');

-- Solution screen (DispNo 2). Kind is enm_Control + 1: 0 form caption, 1 Label, 2 grid header,
-- 3 Button, 4 GroupBox, 5 RadioButton, 6 CheckBox, 7 TabPage.
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES
(2, 0, 1, 1, 1, 0, 0),
(2, 1, 1, 1, 2, 0, 0), (2, 1, 1, 2, 48, 0, 0), (2, 1, 1, 3, 3, 0, 0), (2, 1, 1, 4, 4, 0, 0),
(2, 1, 1, 5, 5, 0, 0), (2, 1, 1, 6, 6, 0, 0), (2, 1, 1, 7, 7, 0, 0), (2, 1, 1, 8, 8, 0, 0),
(2, 1, 1, 9, 9, 0, 0), (2, 1, 1, 10, 7, 0, 0), (2, 1, 1, 11, 10, 0, 0), (2, 1, 1, 12, 47, 0, 0),
(2, 1, 1, 13, 8, 0, 0), (2, 1, 1, 14, 11, 0, 0), (2, 1, 1, 15, 12, 0, 0), (2, 1, 1, 16, 13, 0, 0),
(2, 1, 1, 17, 14, 0, 0), (2, 1, 1, 18, 15, 0, 0), (2, 1, 1, 19, 16, 0, 0), (2, 1, 1, 20, 18, 0, 0),
(2, 1, 1, 21, 19, 0, 0), (2, 1, 1, 22, 41, 0, 0), (2, 1, 1, 23, 17, 0, 0), (2, 1, 1, 24, 15, 0, 0),
(2, 1, 1, 25, 5, 0, 0),
(2, 3, 1, 2, 28, 0, 0),
(2, 4, 1, 1, 20, 0, 0), (2, 4, 1, 2, 25, 0, 0), (2, 4, 1, 3, 26, 0, 0), (2, 4, 1, 4, 5, 0, 0),
(2, 4, 1, 5, 30, 0, 0), (2, 4, 1, 6, 1063, 0, 0), (2, 4, 1, 7, 30, 0, 0),
(2, 5, 1, 1, 21, 0, 0), (2, 5, 1, 2, 22, 0, 0), (2, 5, 1, 3, 23, 0, 0), (2, 5, 1, 4, 24, 0, 0),
(2, 6, 1, 1, 7, 0, 0), (2, 6, 1, 2, 8, 0, 0),
(2, 7, 1, 1, 7, 0, 0), (2, 7, 1, 2, 8, 0, 0),
-- Result grids: column xIndex, with the unit kind of its values (6 capacity, 8 energy, 13 currency).
(2, 2, 2, 2, 31, 0, 0), (2, 2, 2, 3, 32, 0, 0), (2, 2, 2, 4, 33, 0, 0), (2, 2, 2, 5, 34, 0, 0),
(2, 2, 2, 6, 35, 8, 0), (2, 2, 2, 7, 36, 13, 0), (2, 2, 2, 8, 37, 6, 0), (2, 2, 2, 9, 38, 0, 0),
(2, 2, 2, 10, 39, 0, 0), (2, 2, 2, 11, 40, 8, 0), (2, 2, 2, 12, 41, 13, 0), (2, 2, 2, 13, 42, 6, 0),
(2, 2, 2, 14, 43, 0, 0);

INSERT INTO M_Help VALUES (2, 1, 'Solution_EN.pdf');

-- ---------------------------------------------------------------------------------------------
-- Units and input limits
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_Digit (PrefKind INT, Unit_CD INT, xLength INT, DecimalDigit INT);
CREATE TABLE M_Digit_MaxMin (DispNo INT, GroupNO INT, xIndex INT, Unit_CD INT, SubUnit_CD INT, MaxValue DOUBLE, MinValue DOUBLE);
CREATE TABLE M_FtCnvrtM (Unit_Ft TEXT, Unit_m DOUBLE);
CREATE TABLE M_PipeDiaUnit (PPDia_inch TEXT, PPDia_mm TEXT);
CREATE TABLE M_CultureInfo (LCID INT, DispOrder INT);

-- PrefKind: 3 temperature (C, F), 4 surface (m2, ft2), 5 volume (L, gal), 6 capacity (kW, kBtu/h),
-- 8 energy (kWh, kBtu).
INSERT INTO M_Digit VALUES
(3, 0, 5, 1), (3, 1, 5, 1), (4, 0, 5, 0), (4, 1, 6, 0), (5, 0, 5, 0), (5, 1, 5, 1),
(6, 0, 5, 1), (6, 1, 6, 1), (8, 0, 8, 0), (8, 1, 9, 0);

-- Group 2: boxes 1-4 (surface, heating and cooling capacity, water temperature).
-- Group 3: water temperature boxes 4-7 by emitter kind (SubUnit_CD).
INSERT INTO M_Digit_MaxMin VALUES
(2, 2, 1, 0, 0, 2000, 10), (2, 2, 1, 1, 0, 21500, 100),
(2, 2, 2, 0, 0, 50, 1), (2, 2, 2, 1, 0, 170, 3),
(2, 2, 3, 0, 0, 50, 1), (2, 2, 3, 1, 0, 170, 3),
(2, 2, 4, 0, 0, 65, 5), (2, 2, 4, 1, 0, 149, 41),
(2, 3, 4, 0, 1, 45, 25), (2, 3, 5, 0, 1, 45, 25), (2, 3, 6, 0, 1, 22, 16), (2, 3, 7, 0, 1, 22, 16),
(2, 3, 4, 1, 1, 113, 77), (2, 3, 5, 1, 1, 113, 77), (2, 3, 6, 1, 1, 71.6, 60.8), (2, 3, 7, 1, 1, 71.6, 60.8),
(2, 3, 4, 0, 2, 55, 30), (2, 3, 5, 0, 2, 55, 30), (2, 3, 6, 0, 2, 18, 5), (2, 3, 7, 0, 2, 18, 5),
(2, 3, 4, 1, 2, 131, 86), (2, 3, 5, 1, 2, 131, 86), (2, 3, 6, 1, 2, 64.4, 41), (2, 3, 7, 1, 2, 64.4, 41),
(2, 3, 4, 0, 3, 65, 35), (2, 3, 5, 0, 3, 65, 35), (2, 3, 6, 0, 3, 22, 16), (2, 3, 7, 0, 3, 22, 16),
(2, 3, 4, 1, 3, 149, 95), (2, 3, 5, 1, 3, 149, 95), (2, 3, 6, 1, 3, 71.6, 60.8), (2, 3, 7, 1, 3, 71.6, 60.8);

INSERT INTO M_FtCnvrtM VALUES ('10''', 3.048), ('20''', 6.096), ('30''', 9.144), ('50''', 15.24);
INSERT INTO M_PipeDiaUnit VALUES ('1/4"', '6.35'), ('3/8"', '9.52'), ('1/2"', '12.7'), ('5/8"', '15.88');
INSERT INTO M_CultureInfo VALUES (1031, 1), (2057, 2), (1036, 3), (0, 0);

-- ---------------------------------------------------------------------------------------------
-- Preferences (xIndex 1 the user's, -1 the defaults in standard units)
-- ---------------------------------------------------------------------------------------------
CREATE TABLE Preference (xIndex INT, Language INT, Temperature INT, Surface INT, Volume INT,
    Capacity INT, Energy INT, LCID INT, Brand INT, District INT, Sort_Order TEXT,
    ZLH_Temp DOUBLE, ZLC_Temp DOUBLE, Min_Pcnt_HP DOUBLE, Electric_Cost_Low DOUBLE,
    Electric_Cost_Hi DOUBLE, Electric_ConnectCost DOUBLE, Electric_Cost_Low_HP DOUBLE,
    Electric_Cost_Hi_HP DOUBLE, NightSetback_Temp_Heet DOUBLE, NightSetback_Temp_Cool DOUBLE);
CREATE TABLE Pref_EnrgySources (Kind INT, Msg_No INT, UnitPrice DOUBLE, BoilerEffic DOUBLE,
    CnvrtCoeff DOUBLE, CO2Emission DOUBLE, ConnectCost DOUBLE);
CREATE TABLE Pref_DayOfWeek (Kind INT, DayOfWeek INT,
    h0 INT, h1 INT, h2 INT, h3 INT, h4 INT, h5 INT, h6 INT, h7 INT, h8 INT, h9 INT, h10 INT, h11 INT,
    h12 INT, h13 INT, h14 INT, h15 INT, h16 INT, h17 INT, h18 INT, h19 INT, h20 INT, h21 INT, h22 INT, h23 INT);
CREATE TABLE M_MDBDistrict (District INT, District_CD TEXT, District_MsgNo INT);
CREATE TABLE M_BrandControl (Brand INT, Brand_Name TEXT, DispOrder INT);
CREATE TABLE M_Config (Config_No INT, Conf_Val1 TEXT, Conf_Val2 TEXT, Conf_Val3 TEXT);

INSERT INTO Preference VALUES
(1, 1, 0, 0, 0, 0, 0, 1031, 0, 0, '123', 15, 22, 60, 0.22, 0.32, 120, 0.18, 0.26, 3, 2),
(-1, 1, 0, 0, 0, 0, 0, 1031, 0, 0, '123', 15, 22, 60, 0.22, 0.32, 120, 0.18, 0.26, 3, 2);

INSERT INTO Pref_EnrgySources VALUES
(1, 7, 0.32, 1.0, 1.0, 0.40, 120), (2, 1064, 0.09, 0.92, 1.0, 0.20, 150),
(-1, 7, 0.32, 1.0, 1.0, 0.40, 120), (-2, 1064, 0.09, 0.92, 1.0, 0.20, 150);

-- Kind 1 tariff (1 high, 0 low), 2 heat pump blocked by the utility (1 off), 3 night setback
-- (1 on); DayOfWeek 1 Sunday .. 7 Saturday. Negative kinds hold the defaults.
CREATE TEMP TABLE Hours (Kind INT, Workday INT,
    h0, h1, h2, h3, h4, h5, h6, h7, h8, h9, h10, h11, h12, h13, h14, h15, h16, h17, h18, h19, h20, h21, h22, h23);
INSERT INTO Hours VALUES
(1, 1, 0,0,0,0,0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,0),
(1, 0, 0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0),
(2, 1, 0,0,0,0,0,0,0,0,0,0,0,1,1,0,0,0,0,0,0,0,0,0,0,0),
(2, 0, 0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0),
(3, 1, 1,1,1,1,1,1,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,1,1),
(3, 0, 1,1,1,1,1,1,1,0,0,0,0,0,0,0,0,0,0,0,0,0,0,0,1,1);
WITH RECURSIVE Days(d) AS (SELECT 1 UNION ALL SELECT d + 1 FROM Days WHERE d < 7),
     Sign(s) AS (VALUES (1), (-1))
INSERT INTO Pref_DayOfWeek
SELECT s * Kind, d, h0, h1, h2, h3, h4, h5, h6, h7, h8, h9, h10, h11, h12, h13, h14, h15, h16, h17, h18, h19, h20, h21, h22, h23
FROM Hours JOIN Days ON (d BETWEEN 2 AND 6) = Workday, Sign ORDER BY s DESC, Kind, d;
DROP TABLE Hours;

INSERT INTO M_MDBDistrict VALUES (0, 'EU', 1081), (1, 'UK', 1082);
INSERT INTO M_BrandControl VALUES (0, 'F', 1), (1, 'G', 2), (2, 'X', 3);
INSERT INTO M_Config VALUES (1, 'ATW', 'EU', '1.0');

-- ---------------------------------------------------------------------------------------------
-- Climate: one town, monthly extremes, hourly temperature bins and the week structure
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_Country (Country_Code TEXT, Msg_No INT, DispOrder INT);
CREATE TABLE M_Town (Country_Code TEXT, Town_Code TEXT, Msg_No INT, DispOrder INT,
    Surface DOUBLE, ReqHC DOUBLE, ReqTC DOUBLE);
CREATE TABLE M_Temp_MinMax (Country_Code TEXT, Town_Code TEXT, Month INT, dspMonth TEXT,
    Temp_Min DOUBLE, Temp_Max DOUBLE, DispOrder INT);
CREATE TABLE M_Temperature (Country_Code TEXT, Town_Code TEXT, Month INT, Hour INT, subHour INT,
    Temperature DOUBLE, AddHour DOUBLE);
CREATE TABLE M_DayOfWeek (Month INT, DayOfWeek INT, DayNos INT, Coeff DOUBLE);
CREATE TABLE M_Dry_WetTemp (HC_Kind TEXT, Series TEXT, DBTemp DOUBLE, WBTemp DOUBLE);
CREATE TABLE T_Temperature (Year INT, Month INT, Day INT, Hour INT, Temperature DOUBLE);
CREATE TABLE T_Temperature_Detail (Country_Code TEXT, Town_Code TEXT, Month INT, Hour INT,
    subHour INT, Temperature DOUBLE, DayOfWeek INT, AddHour DOUBLE,
    HiLow_Kind_1 INT, HiLow_Kind_2 INT, HiLow_Kind_3 INT);
-- Coeff weights the hours of each weekday of a month (1 = every hour counts in full).
CREATE VIEW Q_Temperature_Detail AS
SELECT T_Temperature_Detail.*, M_DayOfWeek.Coeff
FROM T_Temperature_Detail INNER JOIN M_DayOfWeek
    ON T_Temperature_Detail.Month = M_DayOfWeek.Month AND T_Temperature_Detail.DayOfWeek = M_DayOfWeek.DayOfWeek;

INSERT INTO M_Country VALUES ('DE', 1001, 1);
INSERT INTO M_Town VALUES ('DE', '01', 1011, 1, 150, 9, 6);

-- DispOrder runs July to June, so a heating season is one run across the year end.
INSERT INTO M_Temp_MinMax VALUES
('DE', '01', 1, 'Jan', -10, 8, 7), ('DE', '01', 2, 'Feb', -9, 10, 8), ('DE', '01', 3, 'Mar', -5, 15, 9),
('DE', '01', 4, 'Apr', -1, 20, 10), ('DE', '01', 5, 'May', 4, 26, 11), ('DE', '01', 6, 'Jun', 16, 30, 12),
('DE', '01', 7, 'Jul', 18, 33, 1), ('DE', '01', 8, 'Aug', 17, 32, 2), ('DE', '01', 9, 'Sep', 6, 27, 3),
('DE', '01', 10, 'Oct', 1, 20, 4), ('DE', '01', 11, 'Nov', -4, 13, 5), ('DE', '01', 12, 'Dec', -8, 9, 6);

INSERT INTO M_DayOfWeek VALUES
(1,1,4,1.0),(1,2,4,1.0),(1,3,4,1.0),(1,4,4,1.0),(1,5,5,1.0),(1,6,5,1.0),(1,7,5,1.0),
(2,1,4,1.0),(2,2,4,1.0),(2,3,4,1.0),(2,4,4,1.0),(2,5,4,1.0),(2,6,4,1.0),(2,7,4,1.0),
(3,1,5,1.0),(3,2,5,1.0),(3,3,5,1.0),(3,4,4,1.0),(3,5,4,1.0),(3,6,4,1.0),(3,7,4,1.0),
(4,1,4,1.0),(4,2,4,1.0),(4,3,4,1.0),(4,4,5,1.0),(4,5,5,1.0),(4,6,4,1.0),(4,7,4,1.0),
(5,1,5,1.0),(5,2,4,1.0),(5,3,4,1.0),(5,4,4,1.0),(5,5,4,1.0),(5,6,5,1.0),(5,7,5,1.0),
(6,1,4,1.0),(6,2,5,1.0),(6,3,5,1.0),(6,4,4,1.0),(6,5,4,1.0),(6,6,4,1.0),(6,7,4,1.0),
(7,1,4,1.0),(7,2,4,1.0),(7,3,4,1.0),(7,4,5,1.0),(7,5,5,1.0),(7,6,5,1.0),(7,7,4,1.0),
(8,1,5,1.0),(8,2,5,1.0),(8,3,4,1.0),(8,4,4,1.0),(8,5,4,1.0),(8,6,4,1.0),(8,7,5,1.0),
(9,1,4,1.0),(9,2,4,1.0),(9,3,5,1.0),(9,4,5,1.0),(9,5,4,1.0),(9,6,4,1.0),(9,7,4,1.0),
(10,1,4,1.0),(10,2,4,1.0),(10,3,4,1.0),(10,4,4,1.0),(10,5,5,1.0),(10,6,5,1.0),(10,7,5,1.0),
(11,1,5,1.0),(11,2,5,1.0),(11,3,4,1.0),(11,4,4,1.0),(11,5,4,1.0),(11,6,4,1.0),(11,7,4,1.0),
(12,1,4,1.0),(12,2,4,1.0),(12,3,5,1.0),(12,4,5,1.0),(12,5,5,1.0),(12,6,4,1.0),(12,7,4,1.0);

-- Hourly bins: for each month and clock hour, three temperatures around the day's profile
-- between the month's minimum and maximum, sharing the month's days 1/4, 1/2, 1/4.
WITH RECURSIVE Hrs(h) AS (SELECT 0 UNION ALL SELECT h + 1 FROM Hrs WHERE h < 23),
     Profile(h, p) AS (VALUES (0, 0.25), (1, 0.2), (2, 0.15), (3, 0.12), (4, 0.1), (5, 0.1),
        (6, 0.12), (7, 0.18), (8, 0.26), (9, 0.36), (10, 0.48), (11, 0.6), (12, 0.7), (13, 0.8),
        (14, 0.87), (15, 0.9), (16, 0.88), (17, 0.82), (18, 0.72), (19, 0.6), (20, 0.48),
        (21, 0.4), (22, 0.34), (23, 0.29)),
     Bins(b, dev, share) AS (VALUES (1, -0.1, 0.25), (2, 0, 0.5), (3, 0.1, 0.25)),
     MonthDays(Month, Days) AS (SELECT Month, Sum(DayNos) FROM M_DayOfWeek GROUP BY Month)
INSERT INTO M_Temperature
SELECT t.Country_Code, t.Town_Code, t.Month, Hrs.h, b,
       round(t.Temp_Min + (t.Temp_Max - t.Temp_Min) * (p + dev)), Days * share
FROM M_Temp_MinMax t JOIN MonthDays ON MonthDays.Month = t.Month, Hrs JOIN Profile ON Profile.h = Hrs.h, Bins
ORDER BY t.Month, Hrs.h, b;

INSERT INTO M_Dry_WetTemp VALUES
('C', 'ATW', 20, 14), ('C', 'ATW', 27, 19), ('C', 'ATW', 35, 24), ('C', 'ATW', 43, 26),
('H', 'ATW', -15, -16), ('H', 'ATW', -7, -8), ('H', 'ATW', 2, 1), ('H', 'ATW', 7, 6), ('H', 'ATW', 15, 12);

INSERT INTO T_Temperature VALUES (2026, 1, 1, 0, -3.5), (2026, 1, 1, 1, -4), (2026, 1, 2, 0, -2), (2026, 7, 1, 14, 28);

-- ---------------------------------------------------------------------------------------------
-- Units: types, series, outdoor and hydraulic units, their combinations and capacity tables
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_Type (Type_ID INT, MsgNo INT, DispOrder INT, DHW INT);
CREATE TABLE M_Series (Series_ID INT, MsgNo INT, DispOrder INT,
    FTH_Low DOUBLE, FTH_High DOUBLE, FTC_Low DOUBLE, FTC_High DOUBLE);
CREATE TABLE M_Outdoor (Outdoor_ID INT, OutDR_Name_F TEXT, OutDR_Name_G TEXT, OutDR_Name_X TEXT,
    PS TEXT, MinTbl_H INT, MinTbl_C INT, Pict_FileName TEXT, DXL_FLName TEXT);
-- Heater_Capa: the backup heater's capacity (kW).
CREATE TABLE M_Hydraulic (Hydraulic_ID INT, INDR_Name_F TEXT, INDR_Name_G TEXT, INDR_Name_X TEXT,
    LWT_High DOUBLE, Heater_Capa DOUBLE, Pict_FileName TEXT, DXL_FLName TEXT);
CREATE TABLE M_ATWComb (ATW_ID INT, Type_ID INT, Series_ID INT, Outdoor_ID INT, Hydraulic_ID INT, CapaRange DOUBLE);
CREATE VIEW Q_ATMCmb_Gr AS SELECT Type_ID, Series_ID FROM M_ATWComb GROUP BY Type_ID, Series_ID;
CREATE TABLE M_HCCapa (Outdoor_ID INT, OutSide_Tmp DOUBLE, FlowTemp DOUBLE, HC_Capa DOUBLE,
    COP DOUBLE, HC_Capa_Min DOUBLE, COP_Min DOUBLE);
CREATE TABLE M_TCCapa (Outdoor_ID INT, OutSide_Tmp DOUBLE, FlowTemp DOUBLE, TC_Capa DOUBLE,
    COP DOUBLE, TC_Capa_Min DOUBLE, COP_Min DOUBLE);
CREATE TABLE M_HotWater_Flow (Emitter_Kind INT, Msg_No INT, FTH_Low DOUBLE, FTH_High DOUBLE,
    FTC_Low DOUBLE, FTC_High DOUBLE, Pict_FileName TEXT);

-- Type 2 (monobloc) has no hydraulic unit and no tank (DHW 1 forces "no tank").
INSERT INTO M_Type VALUES (1, 1021, 1, 0), (2, 1022, 2, 1);
-- The series' cooling defaults lie inside every emitter's cooling range (M_Digit_MaxMin boxes 6, 7).
INSERT INTO M_Series VALUES (1, 1031, 1, 30, 45, 16, 18), (2, 1032, 2, 45, 60, 16, 18);
INSERT INTO M_Outdoor VALUES
(1, 'ATW-O40F', 'ATW-O40G', 'ATW-O40X', '1ph 230V', 0, 0, 'O40.png', 'O40.dxf'),
(2, 'ATW-O80F', 'ATW-O80G', 'ATW-O80X', '1ph 230V', 1, 1, 'O80.png', 'O80.dxf'),
(3, 'ATW-O120F', 'ATW-O120G', 'ATW-O120X', '3ph 400V', 0, 0, 'O120.png', 'O120.dxf'),
(4, 'ATW-H100F', 'ATW-H100G', 'ATW-H100X', '3ph 400V', 0, 0, 'H100.png', 'H100.dxf'),
(5, 'ATW-M60F', 'ATW-M60G', 'ATW-M60X', '1ph 230V', 0, 0, 'M60.png', 'M60.dxf'),
(6, 'ATW-M100F', 'ATW-M100G', 'ATW-M100X', '3ph 400V', 0, 0, 'M100.png', 'M100.dxf');
INSERT INTO M_Hydraulic VALUES
(1, 'ATW-I40F', 'ATW-I40G', 'ATW-I40X', 55, 3, 'I40.png', 'I40.dxf'),
(2, 'ATW-I80F', 'ATW-I80G', 'ATW-I80X', 55, 6, 'I80.png', 'I80.dxf'),
(3, 'ATW-I120F', 'ATW-I120G', 'ATW-I120X', 55, 9, 'I120.png', 'I120.dxf'),
(4, 'ATW-IH100F', 'ATW-IH100G', 'ATW-IH100X', 65, 6, 'IH100.png', 'IH100.dxf');
INSERT INTO M_ATWComb VALUES
(1, 1, 1, 1, 1, 4), (2, 1, 1, 2, 2, 8), (3, 1, 1, 3, 3, 12), (4, 1, 2, 4, 4, 10),
(5, 2, 1, 5, 0, 6), (6, 2, 1, 6, 0, 10);

-- Full grids per outdoor unit from its nominal capacity (A7/W35 heating, A35/W7 cooling at 0.9
-- of it); the minimum-load columns only where the unit has a minimum table (MinTbl_H / MinTbl_C).
WITH OutT(t) AS (VALUES (-20), (-15), (-7), (2), (7), (12), (20)),
     Flow(f) AS (VALUES (25), (35), (45), (55), (65))
INSERT INTO M_HCCapa
SELECT c.Outdoor_ID, t, f,
       round(c.CapaRange * (1 + 0.025 * (t - 7)) * (1 - 0.008 * (f - 35)), 2),
       round((4.5 + 0.1 * (t - 7)) * (1 - 0.012 * (f - 35)), 2),
       CASE WHEN o.MinTbl_H = 1 THEN round(0.3 * c.CapaRange * (1 + 0.025 * (t - 7)) * (1 - 0.008 * (f - 35)), 2) END,
       CASE WHEN o.MinTbl_H = 1 THEN round(0.9 * (4.5 + 0.1 * (t - 7)) * (1 - 0.012 * (f - 35)), 2) END
FROM M_ATWComb c JOIN M_Outdoor o ON c.Outdoor_ID = o.Outdoor_ID, OutT, Flow
ORDER BY c.Outdoor_ID, t, f;
WITH OutT(t) AS (VALUES (20), (25), (30), (35), (40), (46)),
     Flow(f) AS (VALUES (5), (7), (10), (13), (18), (25))
INSERT INTO M_TCCapa
SELECT c.Outdoor_ID, t, f,
       round(0.9 * c.CapaRange * (1 - 0.012 * (t - 35)) * (1 + 0.02 * (f - 7)), 2),
       round((3.2 - 0.06 * (t - 35)) * (1 + 0.03 * (f - 7)), 2),
       CASE WHEN o.MinTbl_C = 1 THEN round(0.27 * c.CapaRange * (1 - 0.012 * (t - 35)) * (1 + 0.02 * (f - 7)), 2) END,
       CASE WHEN o.MinTbl_C = 1 THEN round(0.9 * (3.2 - 0.06 * (t - 35)) * (1 + 0.03 * (f - 7)), 2) END
FROM M_ATWComb c JOIN M_Outdoor o ON c.Outdoor_ID = o.Outdoor_ID, OutT, Flow
ORDER BY c.Outdoor_ID, t, f;

INSERT INTO M_HotWater_Flow VALUES
(1, 1051, 30, 35, 18, 20, 'Underfloor.png'), (2, 1052, 40, 45, 7, 12, 'FanCoil.png'),
(3, 1053, 45, 55, 18, 20, 'Radiator.png');

-- ---------------------------------------------------------------------------------------------
-- Tanks, controllers and options
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_TankType (TankType INT, Msg_No INT, DispOrder INT);
CREATE TABLE M_Tank (TankID INT, TankType INT, Tank_Volume DOUBLE, TankName_F TEXT, TankName_G TEXT,
    TankName_X TEXT, Pict_FileName TEXT, DXL_FLName TEXT);
CREATE TABLE M_Tank_AddOption (TankID INT, CntrllrID INT);
CREATE TABLE M_Controller (CntrllrID INT, Cntrllr_Kind INT, Msg_No INT, DispOrder INT,
    CtrName_F TEXT, CtrName_G TEXT, CtrName_X TEXT, Draw_Kind INT, Pict_FileName TEXT);
CREATE TABLE M_Controller_Spec (CntrllrID INT, Msg_No INT, DispOrder INT);
CREATE TABLE M_ControllerCntrl (Outdoor_ID INT, CntrllrID INT);
CREATE TABLE M_Controller_AddOption (CntrllrID INT, AddCntrllrID INT);
CREATE TABLE M_RCType (RC_Type INT, Msg_No INT, DispOrder INT);
CREATE TABLE M_RCTypeCntrl (Series TEXT, INDR_Type INT, RC_Type INT);
CREATE TABLE M_Indr_Select (Series TEXT, INDR_Type INT, INDR_Model INT);
CREATE TABLE M_RCNoCnctType (Series TEXT, INDR_Type INT, INDR_Model INT, RC_Type INT);

INSERT INTO M_TankType VALUES (1, 1041, 1), (2, 1042, 2);
INSERT INTO M_Tank VALUES
(1, 1, 200, 'TNK-200F', 'TNK-200G', 'TNK-200X', 'T200.png', 'T200.dxf'),
(2, 1, 300, 'TNK-300F', 'TNK-300G', 'TNK-300X', 'T300.png', 'T300.dxf'),
(3, 2, 300, 'TNK-S300F', 'TNK-S300G', 'TNK-S300X', 'TS300.png', 'TS300.dxf');
INSERT INTO M_Tank_AddOption VALUES (1, 3), (2, 3), (3, 3), (3, 4);

-- Cntrllr_Kind 1 controllers, 2 options.
INSERT INTO M_Controller VALUES
(1, 1, 1071, 1, 'RC-1F', 'RC-1G', 'RC-1X', 0, 'RC1.png'),
(2, 1, 1072, 2, 'TH-2F', 'TH-2G', 'TH-2X', 0, 'TH2.png'),
(3, 2, 1073, 3, 'TS-3F', 'TS-3G', 'TS-3X', 1, 'TS3.png'),
(4, 2, 1074, 4, 'BC-4F', 'BC-4G', 'BC-4X', 2, 'BC4.png');
INSERT INTO M_Controller_Spec VALUES (1, 1075, 1), (2, 1076, 1), (3, 1077, 1);
INSERT INTO M_ControllerCntrl VALUES
(1, 1), (1, 3), (2, 1), (2, 2), (2, 3), (2, 4), (3, 1), (3, 2), (3, 3), (3, 4),
(4, 1), (4, 2), (4, 3), (4, 4), (5, 1), (6, 1), (6, 2);
INSERT INTO M_Controller_AddOption VALUES (2, 3);
INSERT INTO M_RCType VALUES (1, 1091, 1), (2, 1092, 2);
INSERT INTO M_RCTypeCntrl VALUES ('ATW', 1, 1), ('ATW', 1, 2);
INSERT INTO M_Indr_Select VALUES ('ATW', 1, 1), ('ATW', 1, 2);
INSERT INTO M_RCNoCnctType VALUES ('ATW', 1, 1, 2);

-- ---------------------------------------------------------------------------------------------
-- Materials, user options and estimates
-- ---------------------------------------------------------------------------------------------
CREATE TABLE M_MaterialList (Material_Kind INT, Msg_No INT, ItemMsg_No INT, Est_Enable INT, DispOrder INT);
CREATE TABLE M_Uoption_Class (Uoption_Class INT, Option_Cname TEXT);
CREATE TABLE M_Uoption (Uoption_Class INT, Uoption_Item INT, Option_Msg TEXT);
CREATE TABLE M_Uoption_Middle (Uoption_LNo INT, Uoption_MNo INT, Option_MMsg TEXT);

INSERT INTO M_MaterialList VALUES
(1, 1061, 1061, 1, 1), (2, 1062, 1062, 1, 2), (3, 1063, 1063, 1, 3), (4, 1064, 1064, 1, 4),
(5, 1065, 1065, 1, 5), (6, 1068, 1067, 0, 6), (7, 1069, 1067, 0, 7);
INSERT INTO M_Uoption_Class VALUES (1, 'Piping'), (2, 'Installation');
INSERT INTO M_Uoption VALUES (1, 1, 'Copper pipe'), (1, 2, 'Insulation'), (2, 1, 'Wall bracket');
INSERT INTO M_Uoption_Middle VALUES (1, 1, 'Small'), (1, 2, 'Large'), (2, 1, 'Standard');

-- ---------------------------------------------------------------------------------------------
-- Project data
-- ---------------------------------------------------------------------------------------------
CREATE TABLE D_Project (xIndex INT, Project_Name TEXT, Customer TEXT);
CREATE TABLE D_ATWInfo (xIndex INT, ATW_ID INT, Application INT, Country_Code TEXT, Town_Code TEXT,
    Type_ID INT, Series_ID INT, PS TEXT, DHW INT, TankID INT, Surface DOUBLE, ReqHC DOUBLE,
    ReqTC DOUBLE, Emitter INT, FTH_Low DOUBLE, FTH_High DOUBLE, FTC_Low DOUBLE, FTC_High DOUBLE,
    Outdoor_ID INT, Hydraulic_ID INT);
CREATE TABLE D_Controllers (CntrllrID INT, CntrllrNos INT);
CREATE TABLE D_UserOption (Uoption_Class INT, Uoption_Item INT, Nos INT);
CREATE TABLE D_Operator (xIndex INT, Operator TEXT, Estimation BIT);
CREATE TABLE D_BasicInfo (xIndex INT, Company TEXT, Rounding INT, Decimal_PointNumber INT);
CREATE TABLE D_Update (Hist_No INT, "Update" TEXT);
CREATE TABLE D_Est_Out_PWD (User_Index INT, User_Name TEXT, Password TEXT);
CREATE TABLE D_Est_Lock (User_Index INT, ItemNo INT, Lock_Flg INT);
CREATE TABLE D_Est_DispInfo (ItemNo INT, Disp_Flg INT);
CREATE TABLE D_Est_UnitPrice (Material_Kind INT, Unit_ID TEXT, ModelCD TEXT, Item TEXT,
    Custun_Code TEXT, Family_Name TEXT, Remarks TEXT,
    Unit_Price1 DOUBLE, Discount_Rate1 DOUBLE, Discount_amount1 DOUBLE, Price1 DOUBLE,
    Unit_Price2 DOUBLE, Discount_Rate2 DOUBLE, Discount_amount2 DOUBLE, Price2 DOUBLE);
CREATE TABLE D_Est_Header_Footer (HF_Kind INT, ItemNo INT, HF_Text TEXT);
CREATE TABLE D_Estination (Material_Kind INT, Unit_ID TEXT, ModelCD TEXT, Item TEXT, Quantity INT, Price DOUBLE);
CREATE TABLE T_HP_AddCapa (ATW_ID INT, Outdoor_ID INT, Month INT, Temperature DOUBLE, SumHour DOUBLE,
    HLoad DOUBLE, SumHP_Capa DOUBLE, SumHP_Pwr DOUBLE, Sum_Htr_Capa DOUBLE, Sum_Htr_Hr DOUBLE, EnCus DOUBLE);
CREATE TABLE T_HP_AddCCapa (ATW_ID INT, Outdoor_ID INT, Month INT, Temperature DOUBLE, SumHour DOUBLE,
    HLoad DOUBLE, SumHP_Capa DOUBLE, SumHP_Pwr DOUBLE, Sum_Htr_Capa DOUBLE, Sum_Htr_Hr DOUBLE, EnCus DOUBLE);
CREATE TABLE T_LayoutMaterialList (Material_Kind INT, UnitCD TEXT, ModelCD TEXT, Quantity INT,
    Item TEXT, Type TEXT, DispOrder INT);

INSERT INTO D_Project VALUES (1, 'New project', '');
-- A new project (ATW_ID 0) in the seed town: the Solution screen shows the town's defaults.
INSERT INTO D_ATWInfo VALUES (1, 0, 0, 'DE', '01', 0, 0, '', 0, 0, NULL, NULL, NULL, 1, NULL, NULL, NULL, NULL, 0, 0);
INSERT INTO D_Controllers VALUES (1, 1), (4, 1);
INSERT INTO D_UserOption VALUES (1, 1, 2);
INSERT INTO D_Operator VALUES (1, 'Operator A', 1);
INSERT INTO D_BasicInfo VALUES (1, 'Installer Ltd.', 0, 2);
INSERT INTO D_Update VALUES (1, '2026/12/01');
INSERT INTO D_Est_Out_PWD VALUES (1, 'Sales', ''), (2, 'Office', '');
INSERT INTO D_Est_Lock VALUES (1, 1, 0), (1, 2, 1), (2, 1, 0);
INSERT INTO D_Est_DispInfo VALUES (1, 1), (2, 0);
INSERT INTO D_Est_UnitPrice VALUES
(1, '1', 'ATW-O40F', 'Outdoor unit', 'C-01', 'Split', '', 2400, 10, 0, 2160, 2500, 5, 0, 2375),
(3, '1', 'TNK-200F', 'Hot water tank', 'C-10', 'Tank', '', 900, 0, 50, 850, 950, 0, 0, 950);
INSERT INTO D_Est_Header_Footer VALUES (1, 1, 'Quotation'), (2, 1, 'Thank you for your order.');
INSERT INTO D_Estination VALUES (1, '1', 'ATW-O40F', 'Outdoor unit', 1, 2160), (-1, '0', '', 'Discount', 1, -100);
