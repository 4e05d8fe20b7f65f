-- The material table MaterialDatabase reads (Materials_<name>.db3 in the Materials data folder,
-- one subfolder per national annex). TYPE is Material.MaterialType: 1 steel, 2 concrete,
-- 3 aluminium, 4 wood, 5 others, 6 reinforcement. E, KIRCHOFF, RE and RT in Pa, RO in N/m3;
-- a RESERVE other than 0 marks a row given in kip units (ksi, kip/in3).
CREATE TABLE Materials (
    NAME TEXT NOT NULL PRIMARY KEY,
    DESCRIPTION TEXT,
    TYPE INTEGER NOT NULL,
    E REAL, NU REAL, KIRCHOFF REAL, RO REAL, RE REAL, RT REAL,
    RESERVE REAL NOT NULL DEFAULT 0
);
INSERT INTO Materials VALUES ('S235', 'Structural steel S235 (EN 1993-1-1)', 1, 210e9, 0.3, 81e9, 78500, 235e6, 360e6, 0);
INSERT INTO Materials VALUES ('S355', 'Structural steel S355 (EN 1993-1-1)', 1, 210e9, 0.3, 81e9, 78500, 355e6, 490e6, 0);
INSERT INTO Materials VALUES ('C20/25', 'Concrete C20/25 (EN 1992-1-1)', 2, 30e9, 0.2, 12.5e9, 25000, 20e6, 25e6, 0);
INSERT INTO Materials VALUES ('C25/30', 'Concrete C25/30 (EN 1992-1-1)', 2, 31e9, 0.2, 12.9e9, 25000, 25e6, 30e6, 0);
INSERT INTO Materials VALUES ('C30/37', 'Concrete C30/37 (EN 1992-1-1)', 2, 33e9, 0.2, 13.75e9, 25000, 30e6, 37e6, 0);
INSERT INTO Materials VALUES ('C35/45', 'Concrete C35/45 (EN 1992-1-1)', 2, 34e9, 0.2, 14.2e9, 25000, 35e6, 45e6, 0);
INSERT INTO Materials VALUES ('EN AW-6082 T6', 'Aluminium alloy EN AW-6082 T6 (EN 1999-1-1)', 3, 70e9, 0.3, 27e9, 27000, 260e6, 310e6, 0);
INSERT INTO Materials VALUES ('C24', 'Softwood C24 (EN 338)', 4, 11e9, 0.3, 0.69e9, 4200, 24e6, 21e6, 0);
INSERT INTO Materials VALUES ('B500B', 'Reinforcing steel B500B (EN 1992-1-1)', 6, 200e9, 0.3, 76.9e9, 78500, 500e6, 540e6, 0);
