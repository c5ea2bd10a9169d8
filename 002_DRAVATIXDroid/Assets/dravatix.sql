-- The bundled fare database (a small made-up network). Build: sqlite3 dravatix.db < dravatix.sql
CREATE TABLE haltestellen (haltestellennr TEXT, haltestellenname TEXT, wabennr TEXT, landkreis TEXT,
  geolaenge REAL, geobreite REAL, haltestellennrlive TEXT);
INSERT INTO haltestellen VALUES
  ('1001', 'Hauptbahnhof', '10', 'Musterkreis', 11.0000, 49.0000, 'de:09001:1001'),
  ('1002', 'Marktplatz', '10', 'Musterkreis', 11.0040, 49.0040, 'de:09001:1002'),
  ('1003', 'Rathaus', '10/11', 'Musterkreis', 11.0000, 49.0089, 'de:09001:1003'),
  ('1004', 'Bahnhof Süd', '11', 'Musterkreis', 11.0000, 48.9910, 'de:09001:1004'),
  ('1005', 'Schulzentrum', '11', 'Musterkreis', 11.0150, 49.0100, 'de:09001:1005'),
  ('1006', 'Sportplatz', '12', 'Musterkreis', 11.0500, 49.0200, 'de:09001:1006'),
  ('2001', 'Industriegebiet', '20', 'Beispielkreis', 11.1000, 49.0500, 'de:09002:2001'),
  ('2002', 'Bergstraße', '20', 'Beispielkreis', 11.1050, 49.0530, 'de:09002:2002'),
  ('2003', 'Waldfriedhof', '20/21', 'Beispielkreis', 11.0950, 49.0560, 'de:09002:2003'),
  ('2004', 'Seeufer', '21', 'Beispielkreis', 11.1300, 49.0700, 'de:09002:2004');

-- Zones lie in a row; a trip counts the zones from one to the other, both ends included.
CREATE TABLE Waben (wabe1 TEXT, wabe2 TEXT, waben TEXT);
WITH zone(nr, pos) AS (VALUES ('10', 0), ('11', 1), ('12', 2), ('20', 3), ('21', 4))
INSERT INTO Waben SELECT a.nr, b.nr, abs(a.pos - b.pos) + 1 FROM zone a, zone b;

-- 13 ticket types by 1 to 15 zones.
CREATE TABLE Tarifpreise (tarifzuordnung INTEGER, wabenanzahl INTEGER, preis REAL);
WITH RECURSIVE n(i) AS (VALUES (1) UNION ALL SELECT i + 1 FROM n WHERE i < 15)
INSERT INTO Tarifpreise SELECT t.i, w.i, 0.5 * t.i + 0.75 * w.i FROM n t, n w WHERE t.i <= 13;
